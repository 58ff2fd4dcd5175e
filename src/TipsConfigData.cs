/*
 * Serializable row pairing a tip string ID with its content text.
 */
using UnityEngine;

[System.Serializable]
public class TipsConfigData
{
    public string ID;
    public string Content;
}
