/*
 * Serializable row pairing a talk ID with one line of dialogue text.
 */
using UnityEngine;

[System.Serializable]

public class NPCTalkConfigData
{
    public int _SID;
    public string _szTalk;
}
