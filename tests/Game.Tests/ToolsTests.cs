/*
 * xUnit tests that drive the game's Unity code through GameHost and EngineHost, which run frames
 * and feed them queued GUI clicks, typed fields, keys and mouse moves, then check the game's state
 * and the files it writes. The level editor is exercised end to end: create a level, fill it with
 * item holes, save it, reload it, export it and delete it. Other tests check that a level file
 * reads back unchanged and that config sheets are read by header name. The rest cover settings
 * kept in PlayerPrefs, help pages, the screen back stack, the quit dialog and the login notice.
 * Click, TypeIn and Drag each queue input before running frames, and Dump turns level data into
 * comparable text. A test that changes shared game state, such as sensitivity or the quit flag,
 * sets it back before it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ToolsTests
{
    /// <summary>
    /// Runs once, before the first test touches the class. SourceFolder is tests/Game.Tests, so
    /// going up two folders reaches the repository root.
    /// </summary>
    static ToolsTests()
    {
        // The editor's readers open Resouce/... from the working directory, which in the Unity
        // editor is the project root: here the repository root.
        Directory.SetCurrentDirectory(Path.GetFullPath(Path.Combine(SourceFolder(), "..", "..")));
    }

    /// <summary>
    /// When the argument is left out, the compiler passes the path of this source file. The result
    /// is that file's folder as it was on the machine that built the tests.
    /// </summary>
    static string SourceFolder([CallerFilePath] string file = null)
    {
        return Path.GetDirectoryName(file);
    }

    // The editor keeps its files beside Application.dataPath.
    static string ProjectFolder { get { return Path.GetDirectoryName(Application.dataPath); } }
    /// <summary>
    /// Full path of a saved level: the editor's level folder under the project folder, then the
    /// name plus ".xml".
    /// </summary>
    static string LevelFile(string name) { return Path.Combine(ProjectFolder, "地图配置文件", name + ".xml"); }

    // ---- J34 the level editor ----

    [Fact]
    public void EditorMakesEditsSavesReloadsAndExportsALevel()
    {
        GameHost.Start();
        UIEditNorMalLevel editor = OpenEditor();
        // The text typed into field 1 becomes the new level's FileDetail, which is checked below.
        TypeIn(1, "tools");
        Click("新建关卡");
        Assert.Equal(EditStatus.NormalGameLevel, MyInPut.MyEditorState);
        XMLFileCommand cmd = XMLFileCommand.Instance;
        string name = cmd.gameLevelXML.MyFileName;
        Assert.True(File.Exists(LevelFile(name)));
        // The list comes from a handler built separately. Single fails unless exactly one entry
        // has the new name.
        MyXMLConfigFileData entry = new XMLHandler(true, false, string.Empty, 1).AllGameLevelFiles.Single(f => f.FileName == name);
        Assert.Equal("tools", entry.FileDetail);
        Assert.Equal(LevelDifficulty.D1, entry.LevelDifficulty);

        // One normal platform, one coin group and one letter, then an auto-fill with coin-only
        // odds.
        Assert.True(cmd.ChooseToCreatAnPhysicalItem(MyPhysicalItemType.PlatformNormal, 1));
        cmd.ChooseToCreatAnItem(MyItemType.CoinGroup);
        cmd.ChooseToCreatAnItem(MyItemType.Letter);
        cmd.AutoCreateNormalItemHole(Odds("0", "1", "0"), new Vector3(0, 300, 20));
        XMLHandler level = cmd.gameLevelXML;
        Assert.Single(level.PhysicalItemsData);
        // The group object holds one child besides its three coins, hence the minus one.
        Assert.Equal(3, level.CoinGroupItemHoleDatas[0].Object.transform.childCount - 1);
        // All 80 auto-filled holes are coin holes, so the list holds 80 entries before the copy.
        Assert.Equal(80, level.GainItemHoleDatas.Count(h => h.ID == 2004001));

        // V copies the picked hole; a deleted hole leaves the level on the next frame.
        MyInPut.SelectedNormalItem = level.GainItemHoleDatas[0].Object;
        EngineHost.KeysDownThisFrame.Add(KeyCode.V);
        GameHost.Frames(1);
        Assert.Equal(81, level.GainItemHoleDatas.Count);
        // Index 80 is the copy that V appended.
        Object.Destroy(level.GainItemHoleDatas[80].Object);
        // Two frames, because the hole is removed on the frame after the destroy.
        GameHost.Frames(2);
        Assert.Equal(80, level.GainItemHoleDatas.Count);
        // Assert.Same checks that the coin hole's material uses the very texture object the editor
        // holds in jinbi.
        Assert.Same(editor.jinbi, level.GainItemHoleDatas[0].Object.renderer.material.mainTexture);

        // 80 holes of CoinOdd 1 * (0.5 + 0.5 * 10) * 4, and the group's three 1-coin children.
        MyInPut.SetDatas();
        // 80 holes × 22 = 1760, plus the three coins gives 1763, compared to 3 decimals.
        Assert.Equal(80 * 22 + 3, MyInPut.m_allCoins, 3);
        Click("保存");
        // Snapshot of the saved data, compared below with what the level list reopens.
        string saved = Dump(level);

        // Back to the level list, where the saved level opens again.
        Click("返回");
        Assert.Equal(EditStatus.SelecttingGameLevel, MyInPut.MyEditorState);
        Click(name);
        Click("打开关卡");
        Assert.Equal(EditStatus.NormalGameLevel, MyInPut.MyEditorState);
        XMLHandler loaded = XMLFileCommand.Instance.gameLevelXML;
        Assert.Equal(saved, Dump(loaded));
        // Platform1 is the platform config's AvatarName, checked in
        // SpreadsheetRowsAreReadByHeaderName.
        Assert.EndsWith("Platform1", loaded.PhysicalItemsData[0].Object.name);
        // After a reload, every hole has its scene object built again.
        Assert.All(loaded.GainItemHoleDatas, h => Assert.NotNull(h.Object));

        Click("返回");
        Click("导出关卡数据");
        // The export writes LevelDatas.txt beside the project. The test only checks that the file
        // contains this level's line: its name, two spaces, two numbers and CRLF.
        Assert.Contains(name + "  3 0\r\n", File.ReadAllText(Path.Combine(ProjectFolder, "LevelDatas.txt")));

        // Selecting the level in the list, then deleting it, removes both the file and its list
        // entry.
        Click(name);
        Click("删除关卡");
        Assert.False(File.Exists(LevelFile(name)));
        Assert.DoesNotContain(new XMLHandler(true, false, string.Empty, 1).AllGameLevelFiles, f => f.FileName == name);
        CloseEditor(editor);
    }

    [Theory]
    [InlineData("1", "0", "0", 80, new[] { 2003001 })]
    [InlineData("0.5", "0.5", "0", 80, new[] { 2003001, 2004001 })]
    [InlineData("0", "0", "0", 0, new int[0])]
    public void AutoFillPutsHolesOnASixteenByFiveGrid(string score, string coin, string exp, int holes, int[] ids)
    {
        // Three cases: score-only odds give 80 score holes, half-and-half odds give 80 holes of
        // either kind, and all-zero odds give none.
        GameHost.Start();
        UIEditNorMalLevel editor = OpenEditor();
        Click("新建关卡");
        XMLFileCommand cmd = XMLFileCommand.Instance;
        // An Exp hole is placed first. It still sits at index 0 right after the fill, which is why
        // Skip(1) leaves only the generated holes.
        cmd.ChooseToCreatAnItem(MyItemType.Exp);
        cmd.AutoCreateNormalItemHole(Odds(score, coin, exp), new Vector3(10, 100, 20));
        List<GainItemHoleData> made = cmd.gameLevelXML.GainItemHoleDatas.Skip(1).ToList();
        Assert.Equal(holes, made.Count);
        Vector3 cell = new Vector3(10, 100, 20);
        // Expected positions: x steps 21.6 per hole, and every fifth hole starts a new row at x 10
        // and 24 lower. Hole 4 is at (96.4, 100), hole 5 at (10, 76), and hole 79 at (96.4, −260).
        for (int i = 0; i < made.Count; i++, cell.x += 21.6f)
        {
            if (i % 5 == 0 && i > 0)
            {
                cell = new Vector3(10, cell.y - 24, 20);
            }
            Assert.Equal(cell.x, made[i].PosX, 3);
            Assert.Equal(cell.y, made[i].PosY, 3);
            Assert.Contains(made[i].ID, ids);
            // Each hole gives only its own kind.
            Assert.Equal(made[i].ID == 2003001 ? "1.0" : "0", made[i].ScoreOdd);
            Assert.Equal(made[i].ID == 2004001 ? "1.0" : "0", made[i].CoinOdd);
        }
        // The hole placed before is taken off the level with its object.
        GameHost.Frames(2);
        // Only the generated holes remain, not holes + 1.
        Assert.Equal(holes, cmd.gameLevelXML.GainItemHoleDatas.Count);
        // Each case made a level file, so it is deleted here.
        cmd.DeleAGameLevel(cmd.gameLevelXML.MyFileName, 1);
        CloseEditor(editor);
    }

    [Fact]
    public void SavedLevelReadsBackUnchanged()
    {
        GameHost.Start();
        // Every list of the level gets one entry with non-default values, so Dump compares each
        // kind of data after the read.
        XMLHandler level = new XMLHandler(false, true, "ToolsRoundTrip", 2);
        level.PhysicalItemsData.Add(new PhysicalItemData { ID = 1001001, PosX = 1.5f, PosY = -2.25f, GroupNum = 10101, GroupInnerID = 1 });
        GainItemHoleData hole = Odds("0.3", "0.2", "0.1");
        hole.ID = 2003001;
        // One coin odd differs from the 0.5 that Odds sets, so a field-order or field-mix-up would
        // show.
        hole.CoinOdds.OddCoin10 = "0.25";
        level.GainItemHoleDatas.Add(hole);
        level.LetterItemHoleDatas.Add(new LetterItemHoleData { ID = 2002001, BOdd = "0.2", OOdd = "0.3", NOdd = "0", UOdd = "0", SOdd = "0", BonusOdd = "0.5" });
        level.CoinGroupItemHoleDatas.Add(new ItemGroupData { ID = 2007001, PosX = 3, PosY = 4, Addition = 2 });
        level.NonTransfigurationItemsDatas.Add(new NonTransfigurationItemHoleData { ID = 2001001, MagnetOdd = "0.1", AntiMagnetOdd = "0.2" });
        level.TransfigurationItemsDatas.Add(new TransfigurationItemHoleData { ID = 2006001, BananaOdd = "0.1", LeafOdd = "0.3" });
        level.GuideItemHoleDatas.Add(new ItemGuideData { ID = 2008001, GroupInnerID = 7, Addition = 1 });
        Assert.True(level.NewSaveItemDatas());
        Assert.True(level.SaveLandDatas(level.PhysicalItemsData));
        // A second save of the land replaces it.
        Assert.True(level.SaveLandDatas(level.PhysicalItemsData));

        // A second handler for the same name and difficulty, built with the second flag false,
        // gives the level as read back.
        XMLHandler read = new XMLHandler(false, false, "ToolsRoundTrip", 2);
        Assert.Equal(Dump(level), Dump(read));
        // One entry, not two, shows that the repeated land save replaced the land instead of
        // appending to it.
        Assert.Single(read.PhysicalItemsData);
        File.Delete(LevelFile("ToolsRoundTrip"));
    }

    [Fact]
    public void SpreadsheetRowsAreReadByHeaderName()
    {
        // The shipped sheets hold their columns in another order than the readers read them.
        ItemConfigData coin = ItemConfigReaderRunTime.ItemConfigPostprocess(true).Single(i => i.ID == 2004001);
        Assert.Equal(1, coin.CoinValue);
        Assert.Equal("Coin", coin.AvatarName);
        ItemGroupConfigData group = ItemGroupConfigReaderRunTime.ItemConfigPostprocess(true).Single(g => g.ID == 2007002);
        Assert.Equal("金币和分数", group.Name);
        Assert.Equal(new Vector2(0, 20), group.TopLeftPoint);
        // This child position carries an item ID in its z component.
        Assert.Equal(new Vector3(0, 20, 2003001), group.ChildrenPos[1]);
        // Single also checks that the platform sheet holds exactly one row.
        PhysicalItemConfigData platform = PhysicalItemConfigReaderRunTime.PhysicalItemConfigPostprocess(true).Single();
        Assert.Equal("Platform1", platform.AvatarName);
        Assert.Equal(5, platform.PreLoadCount);
        Assert.Equal(Vector3.zero, platform.StartPoint);
    }

    /// <summary>The editor's scene as the Player starts it, on its level list.</summary>
    static UIEditNorMalLevel OpenEditor()
    {
        // One frame lets the editor's first pass run before the state is checked.
        UIEditNorMalLevel editor = Player.LoadEditor();
        GameHost.Frames(1);
        Assert.Equal(EditStatus.SelecttingGameLevel, MyInPut.MyEditorState);
        return editor;
    }

    static void CloseEditor(UIEditNorMalLevel editor)
    {
        Click("返回");
        // "返回" first takes the editor out of the level, then its object is destroyed, and one more
        // frame lets the destroy take effect.
        Object.Destroy(editor.gameObject);
        GameHost.Frames(1);
    }

    /// <summary>A click on the editor's button (or grid cell) of that text, in a frame's GUI pass.</summary>
    static void Click(string text)
    {
        // The click is matched by button text during the next frame's GUI pass, so it only acts
        // once Frames(1) runs.
        EngineHost.GuiClicksThisFrame.Add(text);
        GameHost.Frames(1);
    }

    /// <summary>Text typed into the n-th field of a frame's GUI pass.</summary>
    static void TypeIn(int field, string text)
    {
        // The field number is the key; its text is offered during the next frame's GUI pass.
        EngineHost.GuiFieldsThisFrame[field] = text;
        GameHost.Frames(1);
    }

    static GainItemHoleData Odds(string score, string coin, string exp)
    {
        // Sets the three top-level odds that the fill uses to choose each hole's kind.
        GainItemHoleData hole = new GainItemHoleData { ScoreOdd = score, CoinOdd = coin, ExpOdd = exp };
        hole.ScoreOdds = new ScoreOddData();
        hole.CoinOdds = new CoinOddData();
        hole.ExpOdds = new ExpOddData();
        // Every public field of each nested odds object is set to "0.5" through reflection.
        // SetValue throws if a field is not a string.
        foreach (object odds in new object[] { hole.ScoreOdds, hole.CoinOdds, hole.ExpOdds })
        {
            foreach (FieldInfo f in odds.GetType().GetFields())
            {
                f.SetValue(odds, "0.5");
            }
        }
        return hole;
    }

    /// <summary>The data of a level as text: every field but the scene objects.</summary>
    static string Dump(object o)
    {
        // A level is dumped as its seven data lists, in a fixed order.
        if (o is XMLHandler h)
        {
            return Dump(new object[] { h.PhysicalItemsData, h.GainItemHoleDatas, h.LetterItemHoleDatas, h.CoinGroupItemHoleDatas,
                h.NonTransfigurationItemsDatas, h.TransfigurationItemsDatas, h.GuideItemHoleDatas });
        }
        // Strings are handled before the IEnumerable case, so they print whole instead of as
        // characters.
        if (o == null || o is string || o.GetType().IsPrimitive || o.GetType().IsEnum)
        {
            return o == null ? "null" : o.ToString();
        }
        if (o is IEnumerable list)
        {
            return "[" + string.Join(",", list.Cast<object>().Select(Dump)) + "]";
        }
        // Other objects print their public fields as name=value, skipping GameObject fields, so
        // the scene objects never affect the comparison. Properties are not included.
        return "{" + string.Join(",", o.GetType().GetFields().Where(f => f.FieldType != typeof(GameObject))
            .Select(f => f.Name + "=" + Dump(f.GetValue(o)))) + "}";
    }

    // ---- J28 settings ----

    [Fact]
    public void SettingsSwitchSoundAndMusicAndKeepThemInPlayerPrefs()
    {
        GameHost.Home();
        GameHost.Tap(GameHost.Sub.MainView, "MySettingButton");
        SettingView view = GameHost.Sub.SettingView;
        Assert.Equal("用户ID:" + PlayerSetting.GameID, view.PlayerIDLable.text);
        Assert.Equal(PlayerSetting.Version, view.VsionLable.text);
        bool sound = PlayerSetting.IsSound;
        bool music = PlayerSetting.IsMusic;
        // Count returns a function that reports how many MusicChange events have been sent since
        // this call.
        Func<int> musicChanges = GameHost.Count(NotifyEventTypes.MusicChange.ToString());

        GameHost.Tap(view, "MySoundButton");
        GameHost.Tap(view, "MyMusicButton");
        Assert.Equal(!sound, PlayerSetting.IsSound);
        Assert.Equal(!music, PlayerSetting.IsMusic);
        // Only the music switch sends MusicChange; the sound switch adds none.
        Assert.Equal(1, musicChanges());
        // The button shown is the one that switches music back.
        Assert.Equal(music, view.MusicOpenGroup.activeSelf);
        Assert.Equal(!music, view.MusicCloseGroup.activeSelf);
        // PlayerPrefs keeps each switch as 1 or 0.
        Assert.Equal(sound ? 0 : 1, Pref("IsSound"));
        Assert.Equal(music ? 0 : 1, Pref("IsMusic"));

        // Switching both again restores the starting values for the tests that follow.
        GameHost.Tap(view, "MySoundButton");
        GameHost.Tap(view, "MyMusicButton");
        Assert.Equal(sound, PlayerSetting.IsSound);
        Assert.Equal(music, PlayerSetting.IsMusic);
        GameHost.Tap(view, "MyReturnButton");
        Assert.Equal(UIMainSubStatus.Ready, SceneManager.SubState);
    }

    [Fact]
    public void SensitivityStepsByAQuarterWithinItsBounds()
    {
        GameHost.Home();
        float before = PlayerSetting.Sensitivity;
        PlayerSetting.Sensitivity = 1.5f;
        GameHost.Tap(GameHost.Sub.MainView, "MySettingButton");
        SensitivityController slider = GameHost.Sub.SettingView.GetComponentInChildren<SensitivityController>();
        // The bar spans 264 for 0.5..2.
        Assert.Equal(176f, slider.SlidBar.transform.localScale.x, 3);

        // As asserted: moves totalling 30 leave the value unchanged, 60 raise it one quarter, 180
        // more stop at 2, and −480 stops at 0.5.
        Drag(slider, 30);
        Assert.Equal(1.5f, PlayerSetting.Sensitivity);
        Drag(slider, 30, 30);
        Assert.Equal(1.75f, PlayerSetting.Sensitivity);
        Drag(slider, 60, 60, 60);
        Assert.Equal(2f, PlayerSetting.Sensitivity);
        Assert.Equal(264f, slider.SlidBar.transform.localScale.x, 3);
        Assert.Equal(2f, Pref("Sensitivity"), 3);
        Drag(slider, Enumerable.Repeat(-60f, 8).ToArray());
        Assert.Equal(0.5f, PlayerSetting.Sensitivity);
        Assert.Equal(0f, slider.SlidBar.transform.localScale.x, 3);
        // Sets back the value read before the test, because the same game carries on.
        PlayerSetting.Sensitivity = before;
    }

    /// <summary>A press on the knob, a frame for each move, then the release.</summary>
    static void Drag(SensitivityController slider, params float[] moves)
    {
        // The knob is pressed at (200, 300) with button 0 held through every move frame. Then the
        // button is released and reported up for a final frame.
        EngineHost.MousePosition = new Vector3(200, 300, 0);
        EngineHost.MouseButtonsHeld.Add(0);
        GameHost.Tap(slider, "ClickSlid");
        foreach (float move in moves)
        {
            EngineHost.MousePosition += new Vector3(move, 0, 0);
            GameHost.Frames(1);
        }
        EngineHost.MouseButtonsHeld.Remove(0);
        EngineHost.MouseButtonsUpThisFrame.Add(0);
        GameHost.Frames(1);
    }

    static double Pref(string key)
    {
        // PlayerPrefs are kept as JSON in persistentDataPath, with each key an object that has a
        // "value". GetProperty throws if the key is absent.
        string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
        using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(File.ReadAllText(file)))
        {
            return doc.RootElement.GetProperty(key).GetProperty("value").GetDouble();
        }
    }

    // ---- J29 help, J30 navigation ----

    [Fact]
    public void HelpPagesShowTheirType()
    {
        GameHost.Home();
        GameHost.Tap(GameHost.Sub.ReadyView, "OnHelpButtonClick");
        HelpView help = GameHost.Sub.HelpView;
        string[] pages = ConfigManager.Instance.HelpDB._dataTable.Where(h => h.Type == HelpType.Prop).Select(h => h.Name).ToArray();
        // The help grid lists the Prop pages in the same order as the help table, with one
        // page-point child for each page.
        Assert.Equal(pages, help.m_grid.GetComponentsInChildren<HelpItemView>().Select(i => i.m_name.text).ToArray());
        Assert.Equal(pages.Length, help.m_pointController.m_grid.transform.childCount);

        GameHost.Tap(help, "MyReturnButton");
        Assert.Equal(UIMainSubStatus.Ready, SceneManager.SubState);
        // Returning from help leaves the back stack empty.
        Assert.Empty(SceneManager.FromPageStack);

        // The shop's pet tab opens on its eggs; the same button turns to the pets, then to their help.
        GameHost.Tap(GameHost.Sub.MainView, "MyShopButton");
        GameHost.Tap(GameHost.Sub.ShopView.SelectModel, "PetButton");
        GameHost.Tap(GameHost.Sub.ShopView.PetModel, "OnHelpButton");
        GameHost.Tap(GameHost.Sub.ShopView.PetModel, "OnHelpButton");
        // The same HelpView now lists the Pet pages.
        pages = ConfigManager.Instance.HelpDB._dataTable.Where(h => h.Type == HelpType.Pet).Select(h => h.Name).ToArray();
        Assert.Equal(pages, help.m_grid.GetComponentsInChildren<HelpItemView>().Select(i => i.m_name.text).ToArray());
    }

    [Fact]
    public void HomeButtonsAndShopTabsSwitchTheScreens()
    {
        GameHost.Home();
        MainView main = GameHost.Sub.MainView;
        GameHost.Tap(main, "MySettingButton");
        Assert.True(GameHost.Sub.SettingView.gameObject.activeInHierarchy);
        GameHost.Tap(main, "MyShopButton");
        Assert.Equal(ShopStatus.SelectShop, SceneManager.MyShopStatus);

        SelectModelView select = GameHost.Sub.ShopView.SelectModel.GetComponent<SelectModelView>();
        Assert.Equal("宠物广告", select.PetADLable.text);
        GameHost.Tap(select, "AvatarButton");
        Assert.True(GameHost.Sub.ShopView.AvatarModel.activeInHierarchy);
        // The shop button does nothing on the avatar tab.
        GameHost.Tap(main, "MyShopButton");
        Assert.Equal(ShopStatus.Avatar, SceneManager.MyShopStatus);
        // The avatar tab is the third page on the back stack.
        Assert.Equal(3, SceneManager.FromPageStack.Count);
        GameHost.Tap(GameHost.Sub.ShopView.AvatarModel, "GoBackButton");
        Assert.True(select.gameObject.activeInHierarchy);

        GameHost.Tap(main, "MyGoToDiamondShop");
        Assert.True(GameHost.Sub.DiamondShopView.gameObject.activeInHierarchy);
        GameHost.Tap(main, "MyBuyCoinButton");
        Assert.True(GameHost.Sub.BuyCoinView.gameObject.activeInHierarchy);
        GameHost.Tap(main, "MyBuyCreamButton");
        // Opening the cream shop hides the coin shop, and the stack is now five pages deep.
        Assert.True(GameHost.Sub.buyCreamView.gameObject.activeInHierarchy && !GameHost.Sub.BuyCoinView.gameObject.activeInHierarchy);
        Assert.Equal(5, SceneManager.FromPageStack.Count);
        GameHost.Tap(main, "MyBeginButton");
        Assert.True(GameHost.Sub.ReadyView.gameObject.activeInHierarchy);
        // The begin button shows the ready screen and clears the back stack.
        Assert.Empty(SceneManager.FromPageStack);
    }

    [Fact]
    public void BackStackReturnsThroughHelpAndShop()
    {
        GameHost.Home();
        GameHost.Tap(GameHost.Sub.ReadyView, "OnHelpButtonClick");
        GameHost.Tap(GameHost.Sub.MainView, "MyShopButton");
        SelectModelView select = GameHost.Sub.ShopView.SelectModel.GetComponent<SelectModelView>();
        GameHost.Tap(select, "PetButton");
        // The back stack lists the newest page first: Shop, then Help, then Ready.
        Assert.Equal(new[] { UIMainSubStatus.Shop, UIMainSubStatus.Help, UIMainSubStatus.Ready }, SceneManager.FromPageStack.Select(p => p.SubUIState));

        GameHost.Tap(GameHost.Sub.ShopView.PetModel, "GoBackButton");
        Assert.True(select.gameObject.activeInHierarchy);
        // Returning from the shop's select tab pops to Help, the page on top of the stack.
        GameHost.Tap(select, "MyReturnButton");
        Assert.True(GameHost.Sub.HelpView.gameObject.activeInHierarchy);
        Assert.Equal(UIMainSubStatus.Help, SceneManager.CurrentPage.SubUIState);
    }

    [Fact]
    public void RankReadySwipeMovesToTheRankPage()
    {
        GameHost.Home();
        RankAndReadyTouchView swipe = GameHost.Sub.rankAndReadyTouchView;
        int pages = SceneManager.FromPageStack.Count;
        Func<int> mainChanges = GameHost.Count(NotifyEventTypes.UIMainChange.ToString());

        // One swipe pushes one page, slides the panel 640 to the left, moves the background and
        // sends one UIMainChange event.
        GameHost.Tap(swipe, "GameBeginButton");
        Assert.Equal(pages + 1, SceneManager.FromPageStack.Count);
        Assert.Equal(-640f, swipe.MoveObject.localPosition.x);
        Assert.Equal(1045f, RootPanelManager.MyBGObject.transform.localPosition.y);
        Assert.Equal(1, mainChanges());
    }

    // ---- J31 quit, J32 notices ----

    [Fact]
    public void BackKeyAsksToQuitAndOkQuits()
    {
        GameHost.Home();
        // Escape opens the quit confirm, stops game time and keeps the screen awake.
        EngineHost.KeysDownThisFrame.Add(KeyCode.Escape);
        GameHost.Frames(1);
        QuitConfirmView confirm = GameHost.Notice.QuitConfirmView;
        Assert.True(confirm.gameObject.activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

        GameHost.Tap(confirm, "MyCancelButton");
        // Cancel restores the time scale to 1 and hides the dialog.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(confirm.gameObject.activeInHierarchy);
        EngineHost.KeysDownThisFrame.Add(KeyCode.Escape);
        GameHost.Frames(1);
        try
        {
            GameHost.Tap(confirm, "MySureButton");
            // The confirm button only sets EngineHost.QuitRequested.
            Assert.True(EngineHost.QuitRequested);
        }
        finally
        {
            // The other tests go on with the same game: take the quit back before the next frame.
            typeof(EngineHost).GetProperty("QuitRequested").SetValue(null, false);
        }
        // Closes the dialog reopened by the second Escape and brings the time scale back to 1.
        GameHost.Tap(confirm, "MyCancelButton");
    }

    [Fact]
    public void NoticeRequestIsAnsweredAndTheLoginNoticeIsKept()
    {
        GameHost.Home();
        // The login's notice, shown once, in the one-button notice that the first home screen opened.
        PackageModel pkg = ObjectManager.MyPkgModel;
        // The login notice text is the server's notice.
        Assert.Equal(GameHost.Server.Notice, pkg.NoticeInfo);
        // Assert.Single fails unless exactly one notice shows that text.
        Assert.Equal(UINoticeStatus.OneButtonNotice, Assert.Single(GameHost.Notices, n => n != null && n.NoticeText == pkg.NoticeInfo).NoticeState);

        // The reply stores the server's notice and closes the loading notice; a failed one would
        // ask to retry.
        pkg.NoticeInfo = string.Empty;
        // The notice is cleared first, so the wait below can only succeed once the reply has
        // stored it again.
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.getNoticeInfoRequest);
        // Runs the game until the notice returns, with a limit of 30, and fails if it never does.
        Assert.True(GameHost.Run(() => pkg.NoticeInfo == GameHost.Server.Notice, 30));
        Assert.Equal(UINoticeStatus.CloseLoading, SceneManager.NoticeState);
        // No two-button confirm is showing after the reply.
        Assert.False(GameHost.Notice.TwoButtonConfirmView.gameObject.activeInHierarchy);
    }
}
