/*
 * Serializable row of help content: name, text, HelpType category, icon and picture names.
 */
using UnityEngine;

[System.Serializable]
public class HelpConfigData
{
    public int ID;
    public string Name;
    public string Contents;
    public HelpType Type;
    public string IconName;
    public string PictureName;
}
