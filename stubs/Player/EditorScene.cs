// Stand-in of the Unity player: the root objects of the level editor's scene (Player's argument
// "editor"). Scenes and art are not written: the editor's textures are blank placeholders and
// its two scene planes blank objects with a Renderer. No server is needed; the editor's readers
// open Resouce/... from the working directory, and its files land beside Application.dataPath.
using System.Collections.Generic;
using UnityEngine;

public static partial class Player
{
    /// <summary>
    /// The level-choosing screen and UIEditNorMalLevel on one object, MyInPut with its camera
    /// under it; the editor starts in MyInPut.MyEditorState's first state, choosing a level.
    /// </summary>
    public static UIEditNorMalLevel LoadEditor()
    {
        UIEditNorMalLevel editor = CreateRoot<UIEditNorMalLevel>("Editor", e =>
        {
            e.gameObject.AddComponent<UIEditSelectGameLevel>();
            Wire(e);
            e.DefaultTex = new Texture();
            e.fenshu = new Texture();
            e.jinbi = new Texture();
            e.jingyan = new Texture();
            e.normal = new Texture();
        });
        MyInPut input = CreateRoot<MyInPut>("MyInPut", i => i.Camera = Child(i.gameObject, "Camera").AddComponent<Camera>());
        input.transform.parent = editor.transform;
        return editor;
    }

    /// <summary>What the editor's screen shows at the end: the level being edited, or the levels to choose from.</summary>
    private static string EditorShows()
    {
        XMLFileCommand command = XMLFileCommand.Instance;
        if (MyInPut.MyEditorState != EditStatus.NormalGameLevel)
        {
            List<MyXMLConfigFileData> files = command.configXML.AllGameLevelFiles;
            return "; choosing a level: " + (files.Count == 0 ? "none" : string.Join(", ", files.ConvertAll(f => f.FileName + " (" + f.FileDetail + ")")));
        }
        XMLHandler level = command.gameLevelXML;
        return "; editing level " + level.MyFileName + ": physical items " + level.PhysicalItemsData.Count + ", holes and groups "
            + (level.GainItemHoleDatas.Count + level.LetterItemHoleDatas.Count + level.CoinGroupItemHoleDatas.Count + level.GuideItemHoleDatas.Count
            + level.NonTransfigurationItemsDatas.Count + level.TransfigurationItemsDatas.Count);
    }
}
