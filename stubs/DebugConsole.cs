// A stand-in for the on-screen debug console: each line it is given goes to standard output.
public static class DebugConsole
{
    public static void Log(string message)
    {
        System.Console.WriteLine(message);
    }
}
