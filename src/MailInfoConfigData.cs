/*
 * Serializable row pairing a mail string Id with its description text.
 */
using UnityEngine;

[System.Serializable]
public class MailInfoConfigData
{
    public string Id;
    public string Des;
}
