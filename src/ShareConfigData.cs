/*
 * Serializable row keyed by a string ID, holding the Tittle and Context share text.
 */
using UnityEngine;

[System.Serializable]
public class ShareConfigData
{
    public string ID;
    public string Tittle;
    public string Context;
}
