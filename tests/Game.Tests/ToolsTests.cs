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
    static ToolsTests()
    {
        // The editor's readers open Resouce/... from the working directory, which in the Unity
        // editor is the project root: here the repository root.
        Directory.SetCurrentDirectory(Path.GetFullPath(Path.Combine(SourceFolder(), "..", "..")));
    }

    static string SourceFolder([CallerFilePath] string file = null)
    {
        return Path.GetDirectoryName(file);
    }

    // The editor keeps its files beside Application.dataPath.
    static string ProjectFolder { get { return Path.GetDirectoryName(Application.dataPath); } }
    static string LevelFile(string name) { return Path.Combine(ProjectFolder, "地图配置文件", name + ".xml"); }

    // ---- J34 the level editor ----

    [Fact]
    public void EditorMakesEditsSavesReloadsAndExportsALevel()
    {
        GameHost.Start();
        UIEditNorMalLevel editor = OpenEditor();
        TypeIn(1, "tools");
        Click("新建关卡");
        Assert.Equal(EditStatus.NormalGameLevel, MyInPut.MyEditorState);
        XMLFileCommand cmd = XMLFileCommand.Instance;
        string name = cmd.gameLevelXML.MyFileName;
        Assert.True(File.Exists(LevelFile(name)));
        MyXMLConfigFileData entry = new XMLHandler(true, false, string.Empty, 1).AllGameLevelFiles.Single(f => f.FileName == name);
        Assert.Equal("tools", entry.FileDetail);
        Assert.Equal(LevelDifficulty.D1, entry.LevelDifficulty);

        Assert.True(cmd.ChooseToCreatAnPhysicalItem(MyPhysicalItemType.PlatformNormal, 1));
        cmd.ChooseToCreatAnItem(MyItemType.CoinGroup);
        cmd.ChooseToCreatAnItem(MyItemType.Letter);
        cmd.AutoCreateNormalItemHole(Odds("0", "1", "0"), new Vector3(0, 300, 20));
        XMLHandler level = cmd.gameLevelXML;
        Assert.Single(level.PhysicalItemsData);
        Assert.Equal(3, level.CoinGroupItemHoleDatas[0].Object.transform.childCount - 1);
        Assert.Equal(80, level.GainItemHoleDatas.Count(h => h.ID == 2004001));

        // V copies the picked hole; a deleted hole leaves the level on the next frame.
        MyInPut.SelectedNormalItem = level.GainItemHoleDatas[0].Object;
        EngineHost.KeysDownThisFrame.Add(KeyCode.V);
        GameHost.Frames(1);
        Assert.Equal(81, level.GainItemHoleDatas.Count);
        Object.Destroy(level.GainItemHoleDatas[80].Object);
        GameHost.Frames(2);
        Assert.Equal(80, level.GainItemHoleDatas.Count);
        Assert.Same(editor.jinbi, level.GainItemHoleDatas[0].Object.renderer.material.mainTexture);

        // 80 holes of CoinOdd 1 * (0.5 + 0.5 * 10) * 4, and the group's three 1-coin children.
        MyInPut.SetDatas();
        Assert.Equal(80 * 22 + 3, MyInPut.m_allCoins, 3);
        Click("保存");
        string saved = Dump(level);

        // Back to the level list, where the saved level opens again.
        Click("返回");
        Assert.Equal(EditStatus.SelecttingGameLevel, MyInPut.MyEditorState);
        Click(name);
        Click("打开关卡");
        Assert.Equal(EditStatus.NormalGameLevel, MyInPut.MyEditorState);
        XMLHandler loaded = XMLFileCommand.Instance.gameLevelXML;
        Assert.Equal(saved, Dump(loaded));
        Assert.EndsWith("Platform1", loaded.PhysicalItemsData[0].Object.name);
        Assert.All(loaded.GainItemHoleDatas, h => Assert.NotNull(h.Object));

        Click("返回");
        Click("导出关卡数据");
        Assert.Contains(name + "  3 0\r\n", File.ReadAllText(Path.Combine(ProjectFolder, "LevelDatas.txt")));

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
        GameHost.Start();
        UIEditNorMalLevel editor = OpenEditor();
        Click("新建关卡");
        XMLFileCommand cmd = XMLFileCommand.Instance;
        cmd.ChooseToCreatAnItem(MyItemType.Exp);
        cmd.AutoCreateNormalItemHole(Odds(score, coin, exp), new Vector3(10, 100, 20));
        List<GainItemHoleData> made = cmd.gameLevelXML.GainItemHoleDatas.Skip(1).ToList();
        Assert.Equal(holes, made.Count);
        Vector3 cell = new Vector3(10, 100, 20);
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
        Assert.Equal(holes, cmd.gameLevelXML.GainItemHoleDatas.Count);
        cmd.DeleAGameLevel(cmd.gameLevelXML.MyFileName, 1);
        CloseEditor(editor);
    }

    [Fact]
    public void SavedLevelReadsBackUnchanged()
    {
        GameHost.Start();
        XMLHandler level = new XMLHandler(false, true, "ToolsRoundTrip", 2);
        level.PhysicalItemsData.Add(new PhysicalItemData { ID = 1001001, PosX = 1.5f, PosY = -2.25f, GroupNum = 10101, GroupInnerID = 1 });
        GainItemHoleData hole = Odds("0.3", "0.2", "0.1");
        hole.ID = 2003001;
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

        XMLHandler read = new XMLHandler(false, false, "ToolsRoundTrip", 2);
        Assert.Equal(Dump(level), Dump(read));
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
        Assert.Equal(new Vector3(0, 20, 2003001), group.ChildrenPos[1]);
        PhysicalItemConfigData platform = PhysicalItemConfigReaderRunTime.PhysicalItemConfigPostprocess(true).Single();
        Assert.Equal("Platform1", platform.AvatarName);
        Assert.Equal(5, platform.PreLoadCount);
        Assert.Equal(Vector3.zero, platform.StartPoint);
    }

    /// <summary>The editor's scene as the Player starts it, on its level list.</summary>
    static UIEditNorMalLevel OpenEditor()
    {
        UIEditNorMalLevel editor = Player.LoadEditor();
        GameHost.Frames(1);
        Assert.Equal(EditStatus.SelecttingGameLevel, MyInPut.MyEditorState);
        return editor;
    }

    static void CloseEditor(UIEditNorMalLevel editor)
    {
        Click("返回");
        Object.Destroy(editor.gameObject);
        GameHost.Frames(1);
    }

    /// <summary>A click on the editor's button (or grid cell) of that text, in a frame's GUI pass.</summary>
    static void Click(string text)
    {
        EngineHost.GuiClicksThisFrame.Add(text);
        GameHost.Frames(1);
    }

    /// <summary>Text typed into the n-th field of a frame's GUI pass.</summary>
    static void TypeIn(int field, string text)
    {
        EngineHost.GuiFieldsThisFrame[field] = text;
        GameHost.Frames(1);
    }

    static GainItemHoleData Odds(string score, string coin, string exp)
    {
        GainItemHoleData hole = new GainItemHoleData { ScoreOdd = score, CoinOdd = coin, ExpOdd = exp };
        hole.ScoreOdds = new ScoreOddData();
        hole.CoinOdds = new CoinOddData();
        hole.ExpOdds = new ExpOddData();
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
        if (o is XMLHandler h)
        {
            return Dump(new object[] { h.PhysicalItemsData, h.GainItemHoleDatas, h.LetterItemHoleDatas, h.CoinGroupItemHoleDatas,
                h.NonTransfigurationItemsDatas, h.TransfigurationItemsDatas, h.GuideItemHoleDatas });
        }
        if (o == null || o is string || o.GetType().IsPrimitive || o.GetType().IsEnum)
        {
            return o == null ? "null" : o.ToString();
        }
        if (o is IEnumerable list)
        {
            return "[" + string.Join(",", list.Cast<object>().Select(Dump)) + "]";
        }
        return "{" + string.Join(",", o.GetType().GetFields().Where(f => f.FieldType != typeof(GameObject))
            .Select(f => f.Name + "=" + Dump(f.GetValue(o)))) + "}";
    }

    // ---- J28 settings ----

    [Fact]
    public void SettingsSwitchSoundAndMusicAndKeepThemInPlayerPrefs()
    {
        GameHost.Start();
        SettingView view = Wired<SettingView>();
        Assert.Equal("用户ID:" + PlayerSetting.GameID, view.PlayerIDLable.text);
        Assert.Equal(PlayerSetting.Version, view.VsionLable.text);
        GameHost.Frames(1);
        bool sound = PlayerSetting.IsSound;
        bool music = PlayerSetting.IsMusic;
        Func<int> musicChanges = GameHost.Count(NotifyEventTypes.MusicChange.ToString());

        view.gameObject.SendMessage("MySoundButton");
        view.gameObject.SendMessage("MyMusicButton");
        GameHost.Frames(2);
        Assert.Equal(!sound, PlayerSetting.IsSound);
        Assert.Equal(!music, PlayerSetting.IsMusic);
        Assert.Equal(1, musicChanges());
        // The button shown is the one that switches music back.
        Assert.Equal(music, view.MusicOpenGroup.activeSelf);
        Assert.Equal(!music, view.MusicCloseGroup.activeSelf);
        Assert.Equal(sound ? 0 : 1, Pref("IsSound"));
        Assert.Equal(music ? 0 : 1, Pref("IsMusic"));

        view.gameObject.SendMessage("MySoundButton");
        view.gameObject.SendMessage("MyMusicButton");
        Assert.Equal(sound, PlayerSetting.IsSound);
        Assert.Equal(music, PlayerSetting.IsMusic);
        Object.Destroy(view.gameObject);
        GameHost.Frames(1);
    }

    [Fact]
    public void SensitivityStepsByAQuarterWithinItsBounds()
    {
        GameHost.Start();
        float before = PlayerSetting.Sensitivity;
        PlayerSetting.Sensitivity = 1.5f;
        SensitivityController slider = Wired<SensitivityController>();
        // The bar spans 264 for 0.5..2.
        Assert.Equal(176f, slider.SlidBar.transform.localScale.x, 3);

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

        PlayerSetting.Sensitivity = before;
        Object.Destroy(slider.gameObject);
        GameHost.Frames(1);
    }

    /// <summary>A press on the knob, a frame for each move, then the release.</summary>
    static void Drag(SensitivityController slider, params float[] moves)
    {
        EngineHost.MousePosition = new Vector3(200, 300, 0);
        slider.gameObject.SendMessage("ClickSlid");
        EngineHost.MouseButtonsHeld.Add(0);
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
        string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
        using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(File.ReadAllText(file)))
        {
            return doc.RootElement.GetProperty(key).GetProperty("value").GetDouble();
        }
    }

    // ---- J29 help, J30 navigation, J33 energy shop ----

    [Fact]
    public void HelpAndPromotionPagesShowTheirType()
    {
        GameHost.Start();
        Press<SettingView>("MyReturnButton");
        UIChangeStateArgs shown = null;
        NotifyManager.StandardDelegate listen = e => shown = (UIChangeStateArgs)e;
        NotifyManager.AddEventHandler(NotifyEventTypes.UIChangeState.ToString(), listen);
        Press<ReadyView>("OnHelpButtonClick");
        NotifyManager.RemoveEventHandler(NotifyEventTypes.UIChangeState.ToString(), listen);
        Assert.Equal(UIMainSubStatus.Help, SceneManager.SubState);
        Assert.Equal(HelpType.Prop, shown.HelpViewType);

        // RootPanelManager.UIChangeToHelp hands the request on to the help view.
        HelpView help = Wired<HelpView>(h => h.DragPanel.gameObject.AddComponent<UIDraggablePanel>());
        help.SetData(shown.HelpViewType, shown.PetViewStatus);
        string[] pages = ConfigManager.Instance.HelpDB._dataTable.Where(h => h.Type == HelpType.Prop).Select(h => h.Name).ToArray();
        Assert.Equal(pages, help.m_grid.GetComponentsInChildren<HelpItemView>().Select(i => i.m_name.text).ToArray());
        Assert.Equal(pages.Length, help.m_pointController.m_grid.transform.childCount);

        help.gameObject.SendMessage("MyReturnButton");
        Assert.Equal(UIMainSubStatus.Ready, SceneManager.SubState);
        Assert.Empty(SceneManager.FromPageStack);

        // A promotion, as the welcome screen routes to it, records no page to go back to.
        NotifyManager.AddEventHandler(NotifyEventTypes.UIChangeState.ToString(), listen);
        SceneManager.UIChangeToPropaganda(PropagandaType.Pet);
        NotifyManager.RemoveEventHandler(NotifyEventTypes.UIChangeState.ToString(), listen);
        Assert.Equal(UIMainSubStatus.Propaganda, SceneManager.SubState);
        Assert.Empty(SceneManager.FromPageStack);
        PropagandaView promotion = Wired<PropagandaView>();
        promotion.SetData(shown.PropagandaViewType);
        Assert.Equal("icon_gycw", promotion.m_titleSprite.spriteName);
        promotion.gameObject.SendMessage("MyReturnButton");
        Assert.Equal(UIMainSubStatus.Ready, SceneManager.SubState);
        Object.Destroy(help.gameObject);
        Object.Destroy(promotion.gameObject);
        GameHost.Frames(1);
    }

    [Fact]
    public void HomeButtonsAndShopTabsSwitchTheScreens()
    {
        GameHost.Start();
        Press<SettingView>("MyReturnButton");
        Assert.Empty(SceneManager.FromPageStack);
        Press<MainView>("MySettingButton");
        Assert.Equal(UIMainSubStatus.Setting, SceneManager.SubState);
        Press<MainView>("MyShopButton");
        Assert.Equal(UIMainSubStatus.Shop, SceneManager.SubState);
        Assert.Equal(ShopStatus.SelectShop, SceneManager.MyShopStatus);

        SelectModelView select = Wired<SelectModelView>();
        Assert.Equal("宠物广告", select.PetADLable.text);
        select.gameObject.SendMessage("AvatarButton");
        Assert.Equal(ShopStatus.Avatar, SceneManager.MyShopStatus);
        // The shop button does nothing on the avatar tab.
        Press<MainView>("MyShopButton");
        Assert.Equal(ShopStatus.Avatar, SceneManager.MyShopStatus);
        Assert.Equal(3, SceneManager.FromPageStack.Count);
        select.gameObject.SendMessage("MyReturnButton");
        Assert.Equal(ShopStatus.SelectShop, SceneManager.MyShopStatus);

        Press<MainView>("MyGoToDiamondShop");
        Assert.Equal(UIMainSubStatus.DiamondShop, SceneManager.SubState);
        Press<MainView>("MyBuyCoinButton");
        Assert.Equal(UIMainSubStatus.CoinShop, SceneManager.SubState);
        Press<MainView>("MyBuyCreamButton");
        Assert.Equal(UIMainSubStatus.CreamShop, SceneManager.SubState);
        Assert.Equal(5, SceneManager.FromPageStack.Count);
        select.gameObject.SendMessage("BeginButton");
        Assert.Equal(UIMainSubStatus.Ready, SceneManager.SubState);
        Assert.Empty(SceneManager.FromPageStack);
        Object.Destroy(select.gameObject);
        GameHost.Frames(1);
    }

    [Fact]
    public void BackStackReturnsThroughHelpAndShop()
    {
        GameHost.Start();
        Press<SettingView>("MyReturnButton");
        Press<ReadyView>("OnHelpButtonClick");
        Press<SelectModelView>("PetButton");
        Assert.Equal(new[] { UIMainSubStatus.Help, UIMainSubStatus.Ready }, SceneManager.FromPageStack.Select(p => p.SubUIState));
        Assert.Equal(ShopStatus.Pet, SceneManager.CurrentPage.ShopStatus);

        Press<SelectModelView>("MyReturnButton");
        Assert.Equal(UIMainSubStatus.Help, SceneManager.SubState);
        Assert.Equal(UIMainSubStatus.Help, SceneManager.CurrentPage.SubUIState);
        Press<SelectModelView>("MyReturnButton");
        Assert.Equal(UIMainSubStatus.Ready, SceneManager.SubState);
        Assert.Equal(UIMainSubStatus.Ready, SceneManager.CurrentPage.SubUIState);
        Assert.Empty(SceneManager.FromPageStack);
    }

    [Fact]
    public void RankReadySwipeMovesToTheRankPage()
    {
        GameHost.Start();
        if (RootPanelManager.MyBGObject == null)
        {
            // The background that RootPanelManager hands on when the scene wakes.
            RootPanelManager.MyBGObject = new GameObject("BGObject");
        }
        RankAndReadyTouchView swipe = Wired<RankAndReadyTouchView>(v => v._RankView.transform.localPosition = new Vector3(640, 0, 0));
        GameHost.Frames(1);
        int pages = SceneManager.FromPageStack.Count;
        Func<int> mainChanges = GameHost.Count(NotifyEventTypes.UIMainChange.ToString());

        swipe.gameObject.SendMessage("GameBeginButton");
        GameHost.Frames(2);
        Assert.Equal(pages + 1, SceneManager.FromPageStack.Count);
        Assert.Equal(-640f, swipe.MoveObject.localPosition.x);
        Assert.Equal(1045f, RootPanelManager.MyBGObject.transform.localPosition.y);
        Assert.Equal(1, mainChanges());
        Object.Destroy(swipe.gameObject);
        GameHost.Frames(1);
    }

    [Fact]
    public void EnergyShopButtonsGoHome()
    {
        GameHost.Start();
        Press<MainView>("MySettingButton");
        Press<BuyEnegyView>("GetEnergyFromFrd");
        Assert.Equal(UIMainSubStatus.Setting, SceneManager.SubState);
        Press<BuyEnegyView>("MyReturnButton");
        Assert.Equal(UIMainSubStatus.Ready, SceneManager.SubState);
        Assert.Empty(SceneManager.FromPageStack);
    }

    // ---- J31 quit, J32 notices, J35 debug keys ----

    [Fact]
    public void BackKeyAsksToQuitAndOkQuits()
    {
        GameHost.Start();
        AppSetting app = GameHost.View<AppSetting>();
        Assert.Contains(UINoticeStatus.QuitConfirm, Notices(n =>
        {
            EngineHost.KeysDownThisFrame.Add(KeyCode.Escape);
            GameHost.Frames(1);
        }));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

        QuitConfirmView confirm = GameHost.View<QuitConfirmView>();
        // RootPanelManager stops the game while the confirmation shows.
        Time.timeScale = 0;
        confirm.gameObject.SendMessage("MyCancelButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(UINoticeStatus.CloseQuiteConfirm, SceneManager.NoticeState);
        try
        {
            confirm.gameObject.SendMessage("MySureButton");
            Assert.True(EngineHost.QuitRequested);
        }
        finally
        {
            // The other tests go on with the same game: take the quit back before the next frame.
            typeof(EngineHost).GetProperty("QuitRequested").SetValue(null, false);
        }
        Object.Destroy(app.gameObject);
        Object.Destroy(confirm.gameObject);
        GameHost.Frames(1);
    }

    [Fact]
    public void NoticeRequestIsAnsweredAndTheLoginNoticeIsKept()
    {
        GameHost.Start();
        Assert.Equal("欢迎来到游戏", ObjectManager.MyPkgModel.NoticeInfo);
        // The reply closes the loading notice; a failed one would ask to retry.
        List<UINoticeStatus> notices = Notices(n =>
        {
            GameHost.View<GetNoticeInfoCommand>().Excute();
            GameHost.Run(() => n.Contains(UINoticeStatus.CloseLoading), 30);
        });
        Assert.Contains(UINoticeStatus.CloseLoading, notices);
        Assert.DoesNotContain(UINoticeStatus.TwoButtonConfirm, notices);

        // The anti-addiction notice only closes while play time is left.
        Wired<FangchenmiNoticeView>().gameObject.SendMessage("MyOKButton");
        Assert.Equal(UINoticeStatus.CloseFangchenmi, SceneManager.NoticeState);
        Assert.False(EngineHost.QuitRequested);
    }

    [Fact]
    public void DebugKeysChangeTheRun()
    {
        GameHost.Start();
        CheatOrder cheats = GameHost.View<CheatOrder>();
        MeldaraModel run = ObjectManager.MyMeldaraModel;
        int score = run.Score;
        int coin = run.Coin;
        // A run starts with no letters.
        run.BonusWord = new List<string>();
        foreach (KeyCode key in new[] { KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.B, KeyCode.O })
        {
            EngineHost.KeysDownThisFrame.Add(key);
        }
        GameHost.Frames(1);
        Assert.Equal(score + 10000, run.Score);
        Assert.Equal(coin + 10000, run.Coin);
        Assert.Equal(MeldaraTypes.Ninja, run.Type);
        Assert.Equal(2, run.Life);
        Assert.Equal(new[] { "B", "O" }, run.BonusWord);
        Object.Destroy(cheats.gameObject);
        GameHost.Frames(1);
    }

    // ---- helpers ----

    /// <summary>
    /// Calls a button handler the way NGUI does, on a view that is not shown: these handlers read
    /// nothing of their view.
    /// </summary>
    static void Press<T>(string handler) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T view = go.AddComponent<T>();
        typeof(T).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
        Object.Destroy(go);
    }

    /// <summary>The notices raised while the steps run.</summary>
    static List<UINoticeStatus> Notices(Action<List<UINoticeStatus>> steps)
    {
        List<UINoticeStatus> notices = new List<UINoticeStatus>();
        NotifyManager.StandardDelegate listen = e =>
        {
            if (e is UINoticePopOutArgs notice)
            {
                notices.Add(notice.NoticeState);
            }
        };
        NotifyManager.AddEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), listen);
        steps(notices);
        NotifyManager.RemoveEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), listen);
        return notices;
    }


    /// <summary>
    /// A view as a scene holds it: blank objects, and each widget or script reference a component
    /// of its own on a child object (wired the same way), then woken.
    /// </summary>
    static T Wired<T>(Action<T> scene = null) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T view = go.AddComponent<T>();
        Wire(view);
        if (scene != null)
        {
            scene(view);
        }
        go.SetActive(true);
        return view;
    }

    static void Wire(Component view)
    {
        Player.FillBlanks(view);
        foreach (FieldInfo f in view.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(view) == null)
            {
                GameObject child = new GameObject(f.Name);
                child.transform.parent = view.transform;
                Component part = f.FieldType == typeof(Transform) ? child.transform : child.AddComponent(f.FieldType);
                f.SetValue(view, part);
                if (part is MonoBehaviour)
                {
                    Wire(part);
                }
            }
        }
    }
}
