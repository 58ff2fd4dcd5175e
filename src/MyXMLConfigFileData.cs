/*
 * Holds one config file's name, text contents and level difficulty.
 */
using UnityEngine;

public class MyXMLConfigFileData
{
    public string FileName;
    public string FileDetail;
    public LevelDifficulty LevelDifficulty;

}
