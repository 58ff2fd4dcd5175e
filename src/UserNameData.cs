/*
 * Serializable row holding an ID and three name strings, Name1 to Name3.
 */
using UnityEngine;

[System.Serializable]
public class UserNameData
{
    public int ID;
    public string Name1;
    public string Name2;
    public string Name3;
}
