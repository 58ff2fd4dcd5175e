using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Editor screen for choosing a level: the difficulty, the level files of that difficulty in the
/// master list, and the buttons that open, create and delete a level and export the totals. It is
/// drawn only while MyInPut.MyEditorState is SelecttingGameLevel; opening or creating a level
/// switches to NormalGameLevel, where UIEditNorMalLevel takes over.
/// </summary>
public class UIEditSelectGameLevel : MonoBehaviour
{
    string[] DifficultyType = Enum.GetNames(typeof(LevelDifficulty));
    private int ChoosedDifficulty = 0;
    private int ChoosedFile = -1;
    private string detail = string.Empty;

    void OnGUI()
    {
        if (MyInPut.MyEditorState == EditStatus.SelecttingGameLevel)
        {
            MyOnGUI();
        }
    }

    void MyOnGUI()
    {
        GUI.Label(new Rect(0, 0, 150, 30), "选择难度:");
        ChoosedDifficulty = GUI.SelectionGrid(new Rect(0, 30, 450, 30), ChoosedDifficulty, DifficultyType, 5);
        LevelDifficulty difficulty = (LevelDifficulty)Enum.Parse(typeof(LevelDifficulty), DifficultyType[ChoosedDifficulty]);
        // The master list is read anew after each return from a level (DestroyMe drops it).
        List<string> files = new List<string>();
        foreach (MyXMLConfigFileData file in XMLFileCommand.Instance.configXML.AllGameLevelFiles)
        {
            if (file.LevelDifficulty == difficulty)
            {
                files.Add(file.FileName);
                GUI.Label(new Rect(200, 50 + 20 * files.Count, 250, 20), file.FileDetail);
            }
        }
        GUI.Label(new Rect(0, 70, 150, 20), "选择关卡:");
        ChoosedFile = GUI.SelectionGrid(new Rect(0, 70, 200, 20 * files.Count), ChoosedFile, files.ToArray(), 1);
        if (ChoosedFile >= files.Count)
        {
            ChoosedFile = -1;
        }
        if (ChoosedFile != -1 && GUI.Button(new Rect(500, 70, 100, 30), "打开关卡"))
        {
            XMLFileCommand.Instance.LoadGameLevel(files[ChoosedFile], (int)difficulty);
            MyInPut.MyEditorState = EditStatus.NormalGameLevel;
        }
        if (ChoosedFile != -1 && GUI.Button(new Rect(500, 100, 100, 30), "删除关卡"))
        {
            XMLFileCommand.Instance.DeleAGameLevel(files[ChoosedFile], (int)difficulty);
            ChoosedFile = -1;
        }
        GUI.Label(new Rect(500, 150, 100, 20), "关卡说明:");
        detail = GUI.TextField(new Rect(600, 150, 150, 20), detail);
        if (GUI.Button(new Rect(500, 170, 100, 30), "新建关卡"))
        {
            XMLFileCommand.Instance.NewGameLevel(difficulty, detail);
            MyInPut.MyEditorState = EditStatus.NormalGameLevel;
        }
        if (GUI.Button(new Rect(500, 220, 100, 30), "导出关卡数据"))
        {
            // Writes LevelDatas.txt beside the Assets folder.
            XMLFileCommand.Instance.ExtraLevelDatas();
        }
    }
}
