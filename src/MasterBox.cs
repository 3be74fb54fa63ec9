/*
 * The last instance to wake becomes instance; ScriptedTalk later sets startgame.
 */
using UnityEngine;

public class MasterBox : MonoBehaviour
{
    public static MasterBox instance;
    public bool startgame;

    void Awake()
    {
        instance = this;
    }
}
