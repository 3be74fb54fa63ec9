/*
 * Plays a timed sequence of six speech bubbles. One second after Start, each bubble's sprite shows
 * for 2.2 seconds and hides, and the next follows 0.5 seconds later. cnt picks the bubble and
 * advances after each hide.
 */
using UnityEngine;

public class ScriptedTalk : MonoBehaviour
{
    public GameObject c1, c2, c3, c4, c5, c6;
    private int cnt = 1;

    public void startTalk()
    {
        showBubble();
    }

    public void showBubble()
    {
        if (cnt == 1)
            c1.GetComponent<SpriteRenderer>().enabled = true;
        if (cnt == 2)
            c2.GetComponent<SpriteRenderer>().enabled = true;
        if (cnt == 3)
            c3.GetComponent<SpriteRenderer>().enabled = true;
        if (cnt == 4)
            c4.GetComponent<SpriteRenderer>().enabled = true;
        if (cnt == 5)
            c5.GetComponent<SpriteRenderer>().enabled = true;
        if (cnt == 6)
            c6.GetComponent<SpriteRenderer>().enabled = true;
        // The seventh step shows no bubble and starts the game through MasterBox. Higher counts
        // match no branch, though showBubble and hideBubble keep invoking each other.
        if (cnt == 7)  
            MasterBox.instance.startgame = true;

        Invoke("hideBubble", 2.2f);
    }

    public void hideBubble()
    {
        if (cnt == 1)
            c1.GetComponent<SpriteRenderer>().enabled = false;
        if (cnt == 2)
            c2.GetComponent<SpriteRenderer>().enabled = false;
        if (cnt == 3)
            c3.GetComponent<SpriteRenderer>().enabled = false;
        if (cnt == 4)
            c4.GetComponent<SpriteRenderer>().enabled = false;
        if (cnt == 5)
            c5.GetComponent<SpriteRenderer>().enabled = false;
        if (cnt == 6)
            c6.GetComponent<SpriteRenderer>().enabled = false;

        cnt++;
        Invoke("showBubble", 0.5f);
    }

    private void Start()
    {
        Invoke("startTalk", 1f);
    }
}
