/*
 * Serializable row pairing a string ID with its ContentSC text.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LanguageConfigData
{
	public string ID;
    public String ContentSC;
}
