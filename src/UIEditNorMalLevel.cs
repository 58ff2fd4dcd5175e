/*
 * Draws and drives the normal-level editing panels of a Unity editor tool with the immediate-mode
 * GUI, and keeps the level's item lists in step with the scene. Start fills a batch template for
 * gain holes and reads the group config to build the list of group categories. Each frame, while
 * the editor state is the normal level, Update drops list entries whose scene object is gone and
 * retints gain holes by their largest odds. OnGUI then draws the create, odds, batch and file
 * panels, which read and write the level data held by XMLFileCommand.Instance and the selection
 * held by MyInPut. Update runs before OnGUI in a frame, so a hole's tint reflects the odds typed
 * during the previous frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps UI selection state and textures; the level's item lists are read and changed through
/// XMLFileCommand.Instance.gameLevelXML rather than stored here.
/// </summary>
public class UIEditNorMalLevel : MonoBehaviour
{

    /// <summary>
    /// Both background objects get the same texture in Update: DefaultTex while
    /// ChoosedBackGroundPicture is -1, otherwise the chosen LoadPictures entry.
    /// </summary>
    public GameObject Scene1;
    public GameObject Scene2;
    public Texture DefaultTex;
    /// <summary>
    /// Set on gain-hole objects by CheckGainHole: jinbi when coin odds lead or when no single odds
    /// value leads, jingyan when experience leads, fenshu when score leads.
    /// </summary>
    public Texture fenshu;
    public Texture jinbi;
    public Texture jingyan;
    public Texture normal;
    /// <summary>
    /// Its world position is passed as the origin when gain holes are batch-created.
    /// </summary>
    public GameObject StartPos;
    /// <summary>
    /// Group config entries read once in Start; the category list and the filtered button list of
    /// the group panel both come from it.
    /// </summary>
    private List<ItemGroupConfigData> groupItems;
    /// <summary>
    /// Distinct fifth characters of the group IDs, in first-seen order; ChoosedGroupItem indexes
    /// this array.
    /// </summary>
    private string[] GroupItemType;
    private Texture2D tempTx;
    private WWW loader;
    private string[] BackGroundPictureType;
    /// <summary>
    /// Indexed by ChoosedBackGroundPicture in Update, so any value other than -1 must be a valid
    /// index into this list.
    /// </summary>
    public List<Texture> LoadPictures = new List<Texture>();
    /// <summary>
    /// Scroll offset of the small scroll view; it starts at y 192 so the camera starts at y 0 (192
    /// - 192).
    /// </summary>
    Vector2 SceneView = new Vector2(0, 192);
    /// <summary>
    /// Left edge of the odds panel; its top, ItemHoleInfoY, stays at the default 0.
    /// </summary>
    private float ItemHoleInfoX = 1100;
    private float ItemHoleInfoY;
    /// <summary>
    /// Position shared by the three create panels, which are drawn in the same spot one at a time.
    /// </summary>
    private float CreatePhysicalItemX = 600;
    private float CreatePhysicalItemY = 50;
    /// <summary>
    /// -1 means no category is selected, so the group list draws no buttons until one is clicked.
    /// </summary>
    private int ChoosedGroupItem = -1;
    private int ChoosedBackGroundPicture = -1;
    private int ItemTypeSelection = 0;
    private int ChoosedNormalItem = 0;
    private int ChoosedPhysicalItem = 0;
    private int ChoosedGuideItem = 0;
    /// <summary>
    /// Zero-based grid index; it is sent as SelectSubItem + 1 when a physical item is created.
    /// </summary>
    private int SelectSubItem = 0;

    /// <summary>
    /// Grid labels; the selection ints hold positions in these arrays, and the create calls turn
    /// those positions into type numbers.
    /// </summary>
    string[] SelectPhysicalNormal = new string[] { "物理物件", "普通物件", "群组物件" };
    string[] NormalItemType = new string[] { "时效道具洞", "字母洞", "分数金币经验洞", "普通道具洞", "向导物品" };
    /// <summary>
    /// Nine types; positions 7 and 8 show no sub-type grid, so they create with sub-type 1 after
    /// the reset to 0.
    /// </summary>
    string[] PhysicalItemType = new string[] { "普通平台", "跷跷板", "障碍", "发射器", "纵向风", "横向风", "弹片", "可破碎线条", "向导" };
    /// <summary>
    /// Position i here becomes guide ID 200800 followed by i + 1, for example position 2 gives
    /// 2008003.
    /// </summary>
    string[] GuiderType = new string[] { "点击向导", "Tilt向左向导", "Tilt向右向导", "Clear向导", "空向导", "退出向导" };
    string[] PlatformNormalType = new string[] { "一格不可破碎", "两格不可破碎", "三格不可破碎", "五格不可破碎", "一格可破碎", "两格可破碎", "三格可破碎", "五格可破碎" };
    string[] PlatformRotatingType = new string[] { "跷跷板两格", "跷跷板3格" };
    string[] ObstacleType = new string[] { "障碍1", "障碍2", "障碍3" };
    string[] EmitterType = new string[] { "↑", "↖", "↗", "→", "←", "↓", "↘", "↙" };
    string[] LongitudinalWindType = new string[] { "向上吹风960", "向上风1920" };
    string[] HorizontalWindWindType = new string[] { "向左吹风", "向右吹风" };
    string[] TanPianType = new string[] { "一格不可破碎弹片", "两格不可破碎弹片", "三格不可破碎弹片", "五格不可破碎弹片", "一格可破碎弹片", "两格可破碎弹片", "三格可破碎弹片", "五格可破碎弹片"
                                                ,"三格不可破碎移动弹片","两格不可破碎移动弹片","一格可破碎移动弹片","两格可破碎移动弹片","一格不可破碎移动弹片","五格不可破碎弹片"
                                                ,"一格不可破碎上下移动","两格不可破碎上下移动","一格可破碎上下移动","两格可破碎上下移动","一格高弹片","两格高弹片","三格高弹片","五格高弹片"};

    /// <summary>
    /// Template edited by the batch panel and handed to AutoCreateNormalItemHole; Start sets every
    /// odds string on it to "0" before the first OnGUI so the fields show numbers.
    /// </summary>
    private GainItemHoleData multiCreateGainHole = new GainItemHoleData();
    /// <summary>
    /// Top offset of the batch panel's rows; each further row adds 20.
    /// </summary>
    private float YmutiPos = 20f;

    void Start()
    {
        multiCreateGainHole.ScoreOdd = "0";
        multiCreateGainHole.CoinOdd = "0";
        multiCreateGainHole.ExpOdd = "0";
        // The three sub-odds objects must exist before their fields are set below and before the
        // batch panel reads them each GUI call.
        multiCreateGainHole.ExpOdds = new ExpOddData();
        multiCreateGainHole.ScoreOdds = new ScoreOddData();
        multiCreateGainHole.CoinOdds = new CoinOddData();

        multiCreateGainHole.ScoreOdds.OddScore5 = "0";
        multiCreateGainHole.ScoreOdds.OddScore10 = "0";
        multiCreateGainHole.ScoreOdds.OddScore25 = "0";
        multiCreateGainHole.ScoreOdds.OddScore35 = "0";
        multiCreateGainHole.ScoreOdds.OddScore50 = "0";
        multiCreateGainHole.ScoreOdds.OddScore100 = "0";

        multiCreateGainHole.CoinOdds.OddCoin5 = "0";
        multiCreateGainHole.CoinOdds.OddCoin10 = "0";
        multiCreateGainHole.CoinOdds.OddCoin25 = "0";
        multiCreateGainHole.CoinOdds.OddCoin35 = "0";
        multiCreateGainHole.CoinOdds.OddCoin50 = "0";
        multiCreateGainHole.CoinOdds.OddCoin100 = "0";

        multiCreateGainHole.ExpOdds.OddExp5 = "0";
        multiCreateGainHole.ExpOdds.OddExp10 = "0";
        multiCreateGainHole.ExpOdds.OddExp25 = "0";
        multiCreateGainHole.ExpOdds.OddExp35 = "0";
        multiCreateGainHole.ExpOdds.OddExp50 = "0";
        multiCreateGainHole.ExpOdds.OddExp100 = "0";

        // The group config is read once here; the panels reuse this list, while the ID-change
        // button in the odds panel reads the config afresh.
        groupItems = ItemGroupConfigReaderRunTime.ItemConfigPostprocess(true);
        List<string> types = new List<string>();
        for (int i = 0; i < groupItems.Count; i++)
        {
            // The category is the fifth character of the ID's decimal text, for example 2008001
            // gives "0"; an ID with fewer than five digits makes Substring throw.
            string type = groupItems[i].ID.ToString().Substring(4, 1);
            if (!types.Contains(type))
            {
                types.Add(type);
            }
        }
        // Copied into an array because GUI.SelectionGrid takes a string array.
        GroupItemType = new string[types.Count];
        types.CopyTo(GroupItemType);
    }

    /// <summary>
    /// Text buffer for the coin-group ID field; it is not tied to one group, so typed text carries
    /// over if another group is selected, and it is cleared after each set attempt.
    /// </summary>
    string coinGroupID = string.Empty;

    void Update()
    {
        // Cleanup and retinting run only in the normal-level state; the background update below
        // runs in every state.
        if (MyInPut.MyEditorState == EditStatus.NormalGameLevel)
        {
            // Each list is scanned for entries whose scene object was destroyed (Unity's == null
            // is true for destroyed objects); such an entry is removed and group inner IDs are
            // renumbered after the removal.
            if (XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas.Count > 0)
            {
                for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas.Count; i++)
                {
                    if (XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas[i].Object == null)
                    {
                        XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas.RemoveAt(i);
                        XMLFileCommand.Instance.RenameGroupInnerID();
                    }
                }
            }
            if (XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas.Count > 0)
            {
                for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas.Count; i++)
                {
                    if (XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas[i].Object == null)
                    {
                        XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas.RemoveAt(i);
                        XMLFileCommand.Instance.RenameGroupInnerID();
                    }
                }
            }
            if (XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas.Count > 0)
            {
                for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas.Count; i++)
                {
                    if (XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas[i].Object == null)
                    {
                        XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas.RemoveAt(i);
                        XMLFileCommand.Instance.RenameGroupInnerID();
                    }
                }
            }
            if (XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas.Count > 0)
            {
                for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas.Count; i++)
                {
                    if (XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i].Object == null)
                    {
                        XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas.RemoveAt(i);
                        XMLFileCommand.Instance.RenameGroupInnerID();
                    }
                }
            }
            if (XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas.Count > 0)
            {
                for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas.Count; i++)
                {
                    if (XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas[i].Object == null)
                    {
                        XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas.RemoveAt(i);
                        XMLFileCommand.Instance.RenameGroupInnerID();
                        // Coin-group removals also call MyInPut.SetDatas, the same call made after
                        // a group is created by ID in the group panel.
                        MyInPut.SetDatas();
                    }
                }
            }
            if (XMLFileCommand.Instance.gameLevelXML.PhysicalItemsData.Count > 0)
            {
                for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.PhysicalItemsData.Count; i++)
                {
                    if (XMLFileCommand.Instance.gameLevelXML.PhysicalItemsData[i].Object == null)
                    {
                        XMLFileCommand.Instance.gameLevelXML.PhysicalItemsData.RemoveAt(i);
                        XMLFileCommand.Instance.RenameGroupInnerID();
                    }
                }
            }
            if (XMLFileCommand.Instance.gameLevelXML.GuideItemHoleDatas.Count > 0)
            {
                for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.GuideItemHoleDatas.Count; i++)
                {
                    if (XMLFileCommand.Instance.gameLevelXML.GuideItemHoleDatas[i].Object == null)
                    {
                        XMLFileCommand.Instance.gameLevelXML.GuideItemHoleDatas.RemoveAt(i);
                        XMLFileCommand.Instance.RenameGroupInnerID();
                    }
                }
            }
            // Runs after cleanup, so only holes still in the list are tinted.
            CheckGainHole();
        }

        // Textures are compared before assignment so the material is written only when the texture
        // changes.
        if (ChoosedBackGroundPicture == -1)
        {
            if (Scene1.renderer.material.mainTexture != DefaultTex)
                Scene1.renderer.material.mainTexture = DefaultTex;
            if (Scene2.renderer.material.mainTexture != DefaultTex)
                Scene2.renderer.material.mainTexture = DefaultTex;
        }
        else
        {
            if (Scene1.renderer.material.mainTexture != LoadPictures[ChoosedBackGroundPicture])
                Scene1.renderer.material.mainTexture = LoadPictures[ChoosedBackGroundPicture];
            if (Scene2.renderer.material.mainTexture != LoadPictures[ChoosedBackGroundPicture])
                Scene2.renderer.material.mainTexture = LoadPictures[ChoosedBackGroundPicture];
        }
    }

    /// <summary>
    /// Sets each live gain hole's texture from IsWhatGain, calling it up to three times per hole;
    /// each call parses the odds strings again.
    /// </summary>
    void CheckGainHole()
    {
        for (int i = 0; i < XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas.Count; i++)
        {
            if (XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i].Object != null)
            {
                // For example coin "0.3", score "0.5", experience "0.1" gives 2, so the hole gets
                // fenshu.
                if (IsWhatGain(XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i]) == 0)
                {
                    XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i].Object.renderer.material.mainTexture = jinbi;
                }
                else if (IsWhatGain(XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i]) == 1)
                {
                    XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i].Object.renderer.material.mainTexture = jingyan;
                }
                else if (IsWhatGain(XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i]) == 2)
                {
                    XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i].Object.renderer.material.mainTexture = fenshu;
                }
                else
                {
                    XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i].Object.renderer.material.mainTexture = normal;
                }
            }
        }
    }

    /// <summary>
    /// Returns 0 for coin, 1 for experience and 2 for score, picking the one strictly greater than
    /// both others; with no strict maximum, such as all "0" or coin equal to score, it returns 0.
    /// float.Parse throws on text that is not a number, so the three odds must hold numbers
    /// whenever this runs.
    /// </summary>
    int IsWhatGain(GainItemHoleData theHole)
    {
        if (float.Parse(theHole.CoinOdd) > float.Parse(theHole.ScoreOdd) && float.Parse(theHole.CoinOdd) > float.Parse(theHole.ExpOdd))
        {
            return 0;
        }
        else if (float.Parse(theHole.ExpOdd) > float.Parse(theHole.ScoreOdd) && float.Parse(theHole.ExpOdd) > float.Parse(theHole.CoinOdd))
        {
            return 1;
        }
        else if (float.Parse(theHole.ScoreOdd) > float.Parse(theHole.CoinOdd) && float.Parse(theHole.ScoreOdd) > float.Parse(theHole.ExpOdd))
        {
            return 2;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Drawing happens only in the normal-level state, so the return button's state change hides
    /// every panel here.
    /// </summary>
    void OnGUI()
    {
        if (MyInPut.MyEditorState == EditStatus.NormalGameLevel)
        {
            MyOnGUI();
        }
    }
    /// <summary>
    /// Panels draw in this order each GUI call; later panels draw over earlier ones where they
    /// overlap.
    /// </summary>
    void MyOnGUI()
    {
        SelectCreateTypeGroupView();
        SetItemProbabilityGroupView();
        CreateManyGainItemView();
        SettingGroupView();
    }

    /// <summary>
    /// Batch panel: edits the template multiCreateGainHole, runs clear or auto-create on the level,
    /// and shows estimated totals.
    /// </summary>
    private void CreateManyGainItemView()
    {
        // The group is 300 wide, so the 450-wide box is clipped at 300.
        GUI.BeginGroup(new Rect(1100, 420, 300, 400));
        GUI.Box(new Rect(0, 0, 450, 400), "批量生成分数洞");
        GUI.Label(new Rect(0, YmutiPos, 80, 20), "分数概率:");
        multiCreateGainHole.ScoreOdd = GUI.TextField(new Rect(60, YmutiPos, 30, 20), multiCreateGainHole.ScoreOdd);
        GUI.Label(new Rect(0, YmutiPos + 20, 80, 20), "5分概率:");
        multiCreateGainHole.ScoreOdds.OddScore5 = GUI.TextField(new Rect(60, YmutiPos + 20, 30, 20), multiCreateGainHole.ScoreOdds.OddScore5);
        GUI.Label(new Rect(0, YmutiPos + 40, 80, 20), "10分概率:");
        multiCreateGainHole.ScoreOdds.OddScore10 = GUI.TextField(new Rect(60, YmutiPos + 40, 30, 20), multiCreateGainHole.ScoreOdds.OddScore10);
        GUI.Label(new Rect(0, YmutiPos + 60, 80, 20), "15分概率:");
        multiCreateGainHole.ScoreOdds.OddScore25 = GUI.TextField(new Rect(60, YmutiPos + 60, 30, 20), multiCreateGainHole.ScoreOdds.OddScore25);
        GUI.Label(new Rect(0, YmutiPos + 80, 80, 20), "25分概率:");
        multiCreateGainHole.ScoreOdds.OddScore35 = GUI.TextField(new Rect(60, YmutiPos + 80, 30, 20), multiCreateGainHole.ScoreOdds.OddScore35);
        GUI.Label(new Rect(0, YmutiPos + 100, 80, 20), "50分概率:");
        multiCreateGainHole.ScoreOdds.OddScore50 = GUI.TextField(new Rect(60, YmutiPos + 100, 30, 20), multiCreateGainHole.ScoreOdds.OddScore50);
        GUI.Label(new Rect(0, YmutiPos + 120, 80, 20), "100分概率:");
        multiCreateGainHole.ScoreOdds.OddScore100 = GUI.TextField(new Rect(60, YmutiPos + 120, 30, 20), multiCreateGainHole.ScoreOdds.OddScore100);

        GUI.Label(new Rect(100, YmutiPos, 80, 20), "金币概率:");
        // Only the three top odds, six score sub-odds and two coin sub-odds are editable here; the
        // template's other coin and experience sub-odds keep their "0" from Start.
        multiCreateGainHole.CoinOdd = GUI.TextField(new Rect(160, YmutiPos, 30, 20), multiCreateGainHole.CoinOdd);
        GUI.Label(new Rect(100, YmutiPos + 20, 80, 20), "1个概率:");
        multiCreateGainHole.CoinOdds.OddCoin5 = GUI.TextField(new Rect(160, YmutiPos + 20, 30, 20), multiCreateGainHole.CoinOdds.OddCoin5);
        GUI.Label(new Rect(100, YmutiPos + 40, 80, 20), "10个概率:");
        multiCreateGainHole.CoinOdds.OddCoin10 = GUI.TextField(new Rect(160, YmutiPos + 40, 30, 20), multiCreateGainHole.CoinOdds.OddCoin10);

        GUI.Label(new Rect(200, YmutiPos, 80, 20), "经验概率:");
        multiCreateGainHole.ExpOdd = GUI.TextField(new Rect(260, YmutiPos, 30, 20), multiCreateGainHole.ExpOdd);

        if (GUI.Button(new Rect(200, YmutiPos + 140, 80, 20), "清除所有"))
        {
            XMLFileCommand.Instance.ClearAllNormalItemHole();
        }
        if (GUI.Button(new Rect(200, YmutiPos + 170, 80, 20), "一键生成"))
        {
            // Passes the template object itself, with the typed strings, together with the start
            // marker's current position.
            XMLFileCommand.Instance.AutoCreateNormalItemHole(multiCreateGainHole, StartPos.transform.position);
        }
        // These totals are asked for again on every GUI call.
        GUI.Label(new Rect(0, YmutiPos + 140, 200, 20), "分数大概值:" + XMLFileCommand.Instance.AllScore());
        GUI.Label(new Rect(0, YmutiPos + 170, 200, 20), "金币大概值:" + XMLFileCommand.Instance.AllCoin());
        GUI.Label(new Rect(0, YmutiPos + 200, 200, 20), "经验大概值:" + XMLFileCommand.Instance.AllExp());

        GUI.EndGroup();
    }
    /// <summary>
    /// Moves the camera from a small scroll view, then draws one of three create panels chosen by
    /// the top grid: physical items by type and sub-type, normal items with an optional guide
    /// choice, or group items by ID.
    /// </summary>
    private void SelectCreateTypeGroupView()
    {
        // The camera is placed from the previous call's SceneView before BeginScrollView returns
        // the new offset, so it trails by one GUI call; scrolling to y 0 puts the camera at y 192.
        MyInPut.MyCamera.transform.position = new Vector3(95, 192 - SceneView.y, 0);
        // The 392-high content in a 200-high view gives about 192 of vertical scroll, the range
        // the camera mapping above expects.
        SceneView = GUI.BeginScrollView(new Rect(300, 300, 300, 200), SceneView, new Rect(550, 20, 110, 392));
        GUI.EndScrollView();

        GUI.Label(new Rect(600, 0, 150, 30), "选择物理地形类型:");
        // Chooses which of the three create panels is drawn below.
        ItemTypeSelection = GUI.SelectionGrid(new Rect(600, 20, 240, 30), ItemTypeSelection, SelectPhysicalNormal, 3);
        if (ItemTypeSelection == 0)
        {
            GUI.BeginGroup(new Rect(CreatePhysicalItemX, CreatePhysicalItemY, 450, 400));
            GUI.Box(new Rect(0, 0, 450, 400), string.Empty);
            GUI.Label(new Rect(0, 0, 150, 30), "选择物理地形类型:");
            // Kept so a change made by the grid in this call can be detected.
            int previousPhysicalItem = ChoosedPhysicalItem;
            ChoosedPhysicalItem = GUI.SelectionGrid(new Rect(0, 30, 450, 90), ChoosedPhysicalItem, PhysicalItemType, 3);
            if (ChoosedPhysicalItem != previousPhysicalItem)
            {
                SelectSubItem = 0;
            }
            GUI.Label(new Rect(0, 130, 150, 30), "选择物理地形:");
            if (ChoosedPhysicalItem == 0)
            {
                // SelectSubItem is shared by every physical type and is reset to 0 when the type
                // changes, so it stays within the shown list's range.
                SelectSubItem = GUI.SelectionGrid(new Rect(0, 160, 450, 90), SelectSubItem, PlatformNormalType, 3);
            }
            else if (ChoosedPhysicalItem == 1)
            {
                SelectSubItem = GUI.SelectionGrid(new Rect(0, 160, 450, 90), SelectSubItem, PlatformRotatingType, 2);
            }
            else if (ChoosedPhysicalItem == 2)
            {
                SelectSubItem = GUI.SelectionGrid(new Rect(0, 160, 450, 90), SelectSubItem, ObstacleType, 3);
            }
            else if (ChoosedPhysicalItem == 3)
            {
                SelectSubItem = GUI.SelectionGrid(new Rect(0, 160, 450, 90), SelectSubItem, EmitterType, 4);
            }
            else if (ChoosedPhysicalItem == 4)
            {
                SelectSubItem = GUI.SelectionGrid(new Rect(0, 160, 450, 90), SelectSubItem, LongitudinalWindType, 2);
            }
            else if (ChoosedPhysicalItem == 5)
            {
                SelectSubItem = GUI.SelectionGrid(new Rect(0, 160, 450, 90), SelectSubItem, HorizontalWindWindType, 2);
            }
            else if (ChoosedPhysicalItem == 6)
            {
                SelectSubItem = GUI.SelectionGrid(new Rect(0, 160, 450, 200), SelectSubItem, TanPianType, 3);
            }
            else if (ChoosedPhysicalItem == 7)
            {

            }
            if (GUI.Button(new Rect(0, 360, 100, 30), "创建元件"))
            {
                // Both indices become 1-based: the first type (position 0) gives enum value 1, and
                // sub-type position 0 gives 1.
                XMLFileCommand.Instance.ChooseToCreatAnPhysicalItem((MyPhysicalItemType)ChoosedPhysicalItem + 1, SelectSubItem + 1);
            }
            GUI.EndGroup();
        }
        else if (ItemTypeSelection == 1)
        {
            GUI.BeginGroup(new Rect(CreatePhysicalItemX, CreatePhysicalItemY, 450, 400));
            GUI.Box(new Rect(0, 0, 450, 400), string.Empty);
            GUI.Label(new Rect(0, 0, 150, 30), "选择普通物品类型:");
            // Four columns, so the fifth type wraps to a second row.
            ChoosedNormalItem = GUI.SelectionGrid(new Rect(0, 30, 450, 90), ChoosedNormalItem, NormalItemType, 4);
            // The guide grid appears only for the fifth type; ChoosedGuideItem keeps its value
            // while hidden.
            if (ChoosedNormalItem == 4)
            {
                ChoosedGuideItem = GUI.SelectionGrid(new Rect(0, 160, 450, 90), ChoosedGuideItem, GuiderType, 3);
            }
            if (GUI.Button(new Rect(0, 330, 100, 30), "创建平台"))
            {
                // Positions 0 to 2 map to enum values 1 to 3, position 3 to 6, and position 4 to
                // 8; all but the guide pass the fixed ID 2008001.
                if (ChoosedNormalItem == 0)
                {
                    XMLFileCommand.Instance.ChooseToCreatAnItem((MyItemType)ChoosedNormalItem + 1, 2008001);
                }
                else if (ChoosedNormalItem == 1)
                {
                    XMLFileCommand.Instance.ChooseToCreatAnItem((MyItemType)ChoosedNormalItem + 1, 2008001);
                }
                else if (ChoosedNormalItem == 2)
                {
                    XMLFileCommand.Instance.ChooseToCreatAnItem((MyItemType)ChoosedNormalItem + 1, 2008001);
                }
                else if (ChoosedNormalItem == 3)
                {
                    XMLFileCommand.Instance.ChooseToCreatAnItem((MyItemType)ChoosedNormalItem + 3, 2008001);
                }
                else if (ChoosedNormalItem == 4)
                {
                    // The guide ID is built from text, for example ChoosedGuideItem 5 gives
                    // "2008006"; the six guide choices give 2008001 to 2008006.
                    XMLFileCommand.Instance.ChooseToCreatAnItem((MyItemType)ChoosedNormalItem + 4, int.Parse("200800" + (ChoosedGuideItem + 1).ToString()));
                }
            }
            GUI.EndGroup();
        }
        else if (ItemTypeSelection == 2)
        {

            GUI.BeginGroup(new Rect(CreatePhysicalItemX, CreatePhysicalItemY, 450, 400));
            GUI.Box(new Rect(0, 0, 450, 400), string.Empty);

            // Starts at -1, so no category is highlighted and the list below stays empty until one
            // is chosen.
            ChoosedGroupItem = GUI.SelectionGrid(new Rect(170, 0, 30, 400), ChoosedGroupItem, GroupItemType, 1);
            GUI.Label(new Rect(0, 0, 150, 30), "创建群组:");
            inputID = GUI.TextField(new Rect(0, 50, 150, 30), inputID);
            // int.Parse throws on an empty or non-numeric inputID, so the field must hold an ID,
            // either typed or filled by a list button.
            if (GUI.Button(new Rect(0, 90, 150, 30), "根据ID创建原件"))
            {
                XMLFileCommand.Instance.CreateAnItem(int.Parse(inputID), null, null);
                MyInPut.SetDatas();
            }
            // Content is 2000 high with one 20-high button per matching group.
            GameLevelView = GUI.BeginScrollView(new Rect(200, 0, 230, 400), GameLevelView, new Rect(200, 20, 110, 2000));
            int k = 0;
            // k counts matches only, so matching buttons stack at y 20, 40, 60 with no gaps for
            // skipped entries.
            for (int i = 0; i < groupItems.Count; i++)
            {
                if (ChoosedGroupItem != -1)
                {
                    if (GroupItemType[ChoosedGroupItem] == groupItems[i].ID.ToString().Substring(4, 1))
                    {
                        k++;
                        if (GUI.Button(new Rect(200, (float)(0 + 20 * k), 200, 20), groupItems[i].Name))
                        {
                            // Clicking only fills the ID field; creating still needs the button
                            // above.
                            inputID = groupItems[i].ID.ToString();
                        }
                    }
                }
            }
            GUI.EndScrollView();

            GUI.EndGroup();
        }
    }
    /// <summary>
    /// Shared by the typed field and the list buttons in the group panel.
    /// </summary>
    string inputID = string.Empty;
    Vector2 GameLevelView = new Vector2(0, 0);
    /// <summary>
    /// Odds panel for the item MyInPut has selected; it casts _ItemData by _ItemType and writes
    /// each text field straight back into that object.
    /// </summary>
    private void SetItemProbabilityGroupView()
    {
        GUI.BeginGroup(new Rect(ItemHoleInfoX, ItemHoleInfoY, 300, 400));
        GUI.Box(new Rect(0, 0, 450, 400), string.Empty);
        // With nothing selected only the empty box is drawn.
        if (MyInPut._ItemData != null)
        {
            if (MyInPut._ItemType == SelectedItemType.GainItem)
            {
                GainItemHoleData gainData = (GainItemHoleData)MyInPut._ItemData;
                GUI.Label(new Rect(0, 0, 80, 20), "分数概率:");
                gainData.ScoreOdd = GUI.TextField(new Rect(60, 0, 30, 20), gainData.ScoreOdd);
                // The score, coin and experience odds are forced back to "0" when cleared. This
                // keeps IsWhatGain's parse working while the fields are being edited.
                if (gainData.ScoreOdd == string.Empty)
                {
                    gainData.ScoreOdd = "0";
                }
                GUI.Label(new Rect(0, 20, 80, 20), "5分概率:");
                // Sub-odds fields are not reset when cleared; IsWhatGain reads only the three top
                // odds.
                gainData.ScoreOdds.OddScore5 = GUI.TextField(new Rect(60, 20, 30, 20), gainData.ScoreOdds.OddScore5);
                GUI.Label(new Rect(0, 40, 80, 20), "10分概率:");
                gainData.ScoreOdds.OddScore10 = GUI.TextField(new Rect(60, 40, 30, 20), gainData.ScoreOdds.OddScore10);
                GUI.Label(new Rect(0, 60, 80, 20), "15分概率:");
                gainData.ScoreOdds.OddScore25 = GUI.TextField(new Rect(60, 60, 30, 20), gainData.ScoreOdds.OddScore25);
                GUI.Label(new Rect(0, 80, 80, 20), "25分概率:");
                gainData.ScoreOdds.OddScore35 = GUI.TextField(new Rect(60, 80, 30, 20), gainData.ScoreOdds.OddScore35);
                GUI.Label(new Rect(0, 100, 80, 20), "50分概率:");
                gainData.ScoreOdds.OddScore50 = GUI.TextField(new Rect(60, 100, 30, 20), gainData.ScoreOdds.OddScore50);
                GUI.Label(new Rect(0, 120, 80, 20), "100分概率:");
                gainData.ScoreOdds.OddScore100 = GUI.TextField(new Rect(60, 120, 30, 20), gainData.ScoreOdds.OddScore100);

                GUI.Label(new Rect(100, 0, 80, 20), "金币概率:");
                gainData.CoinOdd = GUI.TextField(new Rect(160, 0, 30, 20), gainData.CoinOdd);
                if (gainData.CoinOdd == string.Empty)
                {
                    gainData.CoinOdd = "0";
                }
                GUI.Label(new Rect(100, 20, 80, 20), "1个概率:");
                gainData.CoinOdds.OddCoin5 = GUI.TextField(new Rect(160, 20, 30, 20), gainData.CoinOdds.OddCoin5);
                GUI.Label(new Rect(100, 40, 80, 20), "10个概率:");
                gainData.CoinOdds.OddCoin10 = GUI.TextField(new Rect(160, 40, 30, 20), gainData.CoinOdds.OddCoin10);
                GUI.Label(new Rect(200, 0, 80, 20), "经验概率:");
                gainData.ExpOdd = GUI.TextField(new Rect(260, 0, 30, 20), gainData.ExpOdd);
                if (gainData.ExpOdd == string.Empty)
                {
                    gainData.ExpOdd = "0";
                }
            }
            else if (MyInPut._ItemType == SelectedItemType.LetterItem)
            {
                LetterItemHoleData letterData = (LetterItemHoleData)MyInPut._ItemData;
                GUI.Label(new Rect(0, 0, 80, 20), "字母B概率:");
                letterData.BOdd = GUI.TextField(new Rect(60, 0, 30, 20), letterData.BOdd);
                GUI.Label(new Rect(0, 20, 80, 20), "字母O概率:");
                letterData.OOdd = GUI.TextField(new Rect(60, 20, 30, 20), letterData.OOdd);
                GUI.Label(new Rect(0, 40, 80, 20), "字母N概率:");
                letterData.NOdd = GUI.TextField(new Rect(60, 40, 30, 20), letterData.NOdd);
                GUI.Label(new Rect(0, 60, 80, 20), "字母U概率:");
                letterData.UOdd = GUI.TextField(new Rect(60, 60, 30, 20), letterData.UOdd);
                GUI.Label(new Rect(0, 80, 80, 20), "字母S概率:");
                letterData.SOdd = GUI.TextField(new Rect(60, 80, 30, 20), letterData.SOdd);
                GUI.Label(new Rect(0, 100, 80, 20), "字母Bonus概率:");
                letterData.BonusOdd = GUI.TextField(new Rect(60, 100, 30, 20), letterData.BonusOdd);
                // Each preset overwrites all six letter odds at once.
                if (GUI.Button(new Rect(0, 160, 150, 30), "前5种每种概率1/5"))
                {

                    // Each of the five letters gets 0.2, and Bonus gets 0.
                    letterData.BOdd = "0.2";
                    letterData.OOdd = "0.2";
                    letterData.NOdd = "0.2";
                    letterData.UOdd = "0.2";
                    letterData.SOdd = "0.2";
                    letterData.BonusOdd = "0";

                }
                if (GUI.Button(new Rect(0, 190, 150, 30), "最后一种概率1"))
                {

                    letterData.BOdd = "0";
                    letterData.OOdd = "0";
                    letterData.NOdd = "0";
                    letterData.UOdd = "0";
                    letterData.SOdd = "0";
                    letterData.BonusOdd = "1";

                }
                if (GUI.Button(new Rect(0, 220, 150, 30), "最后一种概率0.5"))
                {

                    letterData.BOdd = "0";
                    letterData.OOdd = "0";
                    letterData.NOdd = "0";
                    letterData.UOdd = "0";
                    letterData.SOdd = "0";
                    letterData.BonusOdd = "0.5";

                }
            }
            else if (MyInPut._ItemType == SelectedItemType.NonTransformItem)
            {
                // Each preset below sets one or two of the twelve odds and zeroes the rest.
                NonTransfigurationItemHoleData nonTransformData = (NonTransfigurationItemHoleData)MyInPut._ItemData;
                GUI.Label(new Rect(0, 0, 80, 20), "时效香蕉概率:");
                nonTransformData.AgingBananasOdd = GUI.TextField(new Rect(100, 0, 30, 20), nonTransformData.AgingBananasOdd);
                GUI.Label(new Rect(0, 20, 80, 20), "时效飞机概率:");
                nonTransformData.AgingHelicoptersOdd = GUI.TextField(new Rect(100, 20, 30, 20), nonTransformData.AgingHelicoptersOdd);
                GUI.Label(new Rect(0, 40, 80, 20), "时效叶子概率:");
                nonTransformData.AgingLeavesOdd = GUI.TextField(new Rect(100, 40, 30, 20), nonTransformData.AgingLeavesOdd);
                GUI.Label(new Rect(0, 60, 80, 20), "时效蘑菇概率:");
                nonTransformData.AgingSuperMushroomOdd = GUI.TextField(new Rect(100, 60, 30, 20), nonTransformData.AgingSuperMushroomOdd);
                GUI.Label(new Rect(0, 80, 80, 20), "反磁铁概率:");
                nonTransformData.AntiMagnetOdd = GUI.TextField(new Rect(100, 80, 30, 20), nonTransformData.AntiMagnetOdd);
                GUI.Label(new Rect(0, 100, 80, 20), "时效狸猫概率:");
                nonTransformData.LimitationCivetCatsOdd = GUI.TextField(new Rect(100, 100, 30, 20), nonTransformData.LimitationCivetCatsOdd);
                GUI.Label(new Rect(0, 120, 80, 20), "磁铁概率:");
                nonTransformData.MagnetOdd = GUI.TextField(new Rect(100, 120, 30, 20), nonTransformData.MagnetOdd);
                GUI.Label(new Rect(0, 140, 80, 20), "降落伞概率:");
                nonTransformData.ParachuteOdd = GUI.TextField(new Rect(100, 140, 30, 20), nonTransformData.ParachuteOdd);
                GUI.Label(new Rect(0, 160, 80, 20), "火箭概率:");
                nonTransformData.RocketOdd = GUI.TextField(new Rect(100, 160, 30, 20), nonTransformData.RocketOdd);
                GUI.Label(new Rect(0, 180, 80, 20), "盾概率:");
                nonTransformData.ShieldOdd = GUI.TextField(new Rect(100, 180, 30, 20), nonTransformData.ShieldOdd);
                GUI.Label(new Rect(0, 200, 80, 20), "鞋子概率:");
                nonTransformData.ShoesOdd = GUI.TextField(new Rect(100, 200, 30, 20), nonTransformData.ShoesOdd);
                GUI.Label(new Rect(0, 220, 80, 20), "铁球概率:");
                nonTransformData.SteelBallOdd = GUI.TextField(new Rect(100, 220, 30, 20), nonTransformData.SteelBallOdd);

                if (GUI.Button(new Rect(0, 230, 150, 30), "反磁铁10%"))
                {
                    nonTransformData.AgingBananasOdd = "0";
                    nonTransformData.AgingHelicoptersOdd = "0";
                    nonTransformData.AgingLeavesOdd = "0";
                    nonTransformData.AgingSuperMushroomOdd = "0";
                    nonTransformData.AntiMagnetOdd = "0.1";
                    nonTransformData.LimitationCivetCatsOdd = "0";
                    nonTransformData.MagnetOdd = "0";
                    nonTransformData.ParachuteOdd = "0";
                    nonTransformData.RocketOdd = "0";
                    nonTransformData.ShieldOdd = "0";
                    nonTransformData.ShoesOdd = "0";
                    nonTransformData.SteelBallOdd = "0";
                }
                if (GUI.Button(new Rect(0, 260, 150, 30), "铁球10%"))
                {
                    nonTransformData.AgingBananasOdd = "0";
                    nonTransformData.AgingHelicoptersOdd = "0";
                    nonTransformData.AgingLeavesOdd = "0";
                    nonTransformData.AgingSuperMushroomOdd = "0";
                    nonTransformData.AntiMagnetOdd = "0";
                    nonTransformData.LimitationCivetCatsOdd = "0";
                    nonTransformData.MagnetOdd = "0";
                    nonTransformData.ParachuteOdd = "0";
                    nonTransformData.RocketOdd = "0";
                    nonTransformData.ShieldOdd = "0";
                    nonTransformData.ShoesOdd = "0";
                    nonTransformData.SteelBallOdd = "0.1";
                }
                if (GUI.Button(new Rect(0, 290, 150, 30), "铁球和反磁铁各25%"))
                {
                    nonTransformData.AgingBananasOdd = "0";
                    nonTransformData.AgingHelicoptersOdd = "0";
                    nonTransformData.AgingLeavesOdd = "0";
                    nonTransformData.AgingSuperMushroomOdd = "0";
                    nonTransformData.AntiMagnetOdd = "0.25";
                    nonTransformData.LimitationCivetCatsOdd = "0";
                    nonTransformData.MagnetOdd = "0";
                    nonTransformData.ParachuteOdd = "0";
                    nonTransformData.RocketOdd = "0";
                    nonTransformData.ShieldOdd = "0";
                    nonTransformData.ShoesOdd = "0";
                    nonTransformData.SteelBallOdd = "0.25";
                }
                if (GUI.Button(new Rect(0, 320, 150, 30), "铁球和反磁铁各50%"))
                {
                    nonTransformData.AgingBananasOdd = "0";
                    nonTransformData.AgingHelicoptersOdd = "0";
                    nonTransformData.AgingLeavesOdd = "0";
                    nonTransformData.AgingSuperMushroomOdd = "0";
                    nonTransformData.AntiMagnetOdd = "0.5";
                    nonTransformData.LimitationCivetCatsOdd = "0";
                    nonTransformData.MagnetOdd = "0";
                    nonTransformData.ParachuteOdd = "0";
                    nonTransformData.RocketOdd = "0";
                    nonTransformData.ShieldOdd = "0";
                    nonTransformData.ShoesOdd = "0";
                    nonTransformData.SteelBallOdd = "0.5";
                }
            }
            else if (MyInPut._ItemType == SelectedItemType.TransformItem)
            {
                // The two presets set all five odds to the same value.
                TransfigurationItemHoleData transformData = (TransfigurationItemHoleData)MyInPut._ItemData;
                GUI.Label(new Rect(0, 0, 80, 20), "香蕉概率:");
                transformData.BananaOdd = GUI.TextField(new Rect(100, 0, 30, 20), transformData.BananaOdd);
                GUI.Label(new Rect(0, 20, 80, 20), "飞机概率:");
                transformData.DragonFlayOdd = GUI.TextField(new Rect(100, 20, 30, 20), transformData.DragonFlayOdd);
                GUI.Label(new Rect(0, 40, 80, 20), "叶子概率:");
                transformData.LeafOdd = GUI.TextField(new Rect(100, 40, 30, 20), transformData.LeafOdd);
                GUI.Label(new Rect(0, 60, 80, 20), "狸猫概率:");
                transformData.LeopardCatOdd = GUI.TextField(new Rect(100, 60, 30, 20), transformData.LeopardCatOdd);
                GUI.Label(new Rect(0, 80, 80, 20), "蘑菇概率:");
                transformData.SuperMushRoomOdd = GUI.TextField(new Rect(100, 80, 30, 20), transformData.SuperMushRoomOdd);
                if (GUI.Button(new Rect(0, 130, 100, 30), "每种概率0.02"))
                {
                    transformData.BananaOdd = "0.02";
                    transformData.DragonFlayOdd = "0.02";
                    transformData.LeafOdd = "0.02";
                    transformData.LeopardCatOdd = "0.02";
                    transformData.SuperMushRoomOdd = "0.02";
                }
                if (GUI.Button(new Rect(0, 160, 100, 30), "每种概率0.01"))
                {
                    transformData.BananaOdd = "0.01";
                    transformData.DragonFlayOdd = "0.01";
                    transformData.LeafOdd = "0.01";
                    transformData.LeopardCatOdd = "0.01";
                    transformData.SuperMushRoomOdd = "0.01";
                }
            }
            else if (MyInPut._ItemType == SelectedItemType.CoinGroupItem)
            {
                // Shows the group's current ID and lets a new one be typed; the button swaps the
                // group's ID, label and child holes to match the config entry for that ID.
                ItemGroupData coinGroupItem = (ItemGroupData)MyInPut._ItemData;
                GUI.Label(new Rect(0, 0, 150, 20), "当前ID:" + coinGroupItem.ID);
                // Edits the shared buffer, not the group's ID; the ID changes only when the button
                // finds a match.
                coinGroupID = GUI.TextField(new Rect(0, 30, 80, 20), coinGroupID);
                if (GUI.Button(new Rect(100, 30, 80, 20), "设置ID"))
                {
                    // Item config is loaded for the child lookup below; the group config is read
                    // twice, once for item and once for groups.
                    List<ItemConfigData> items = ItemConfigReaderRunTime.ItemConfigPostprocess(true);
                    // int.Parse throws first if the text is not a number; SingleOrDefault then
                    // gives null when no group has the ID and throws if more than one does.
                    ItemGroupConfigData item = (from i in ItemGroupConfigReaderRunTime.ItemConfigPostprocess(true)
                                                where i.ID == int.Parse(coinGroupID)
                                                select i).SingleOrDefault();
                    List<ItemGroupConfigData> groups = ItemGroupConfigReaderRunTime.ItemConfigPostprocess(true);
                    // This matches the same ID by its numeric value. Whenever item is found,
                    // theGroup is the same entry.
                    ItemGroupConfigData theGroup = (from t in groups
                                                    where t.ID == int.Parse(coinGroupID)
                                                    select t).SingleOrDefault();
                    // With no match nothing changes except that the buffer is cleared below.
                    if (item != null)
                    {
                        coinGroupItem.ID = int.Parse(coinGroupID);
                        // The group object needs a child named Text carrying a TextMesh, which
                        // shows the config name.
                        coinGroupItem.Object.transform.FindChild("Text").GetComponent<TextMesh>().text = item.Name;
                        // Destroy takes effect at the end of the frame, so childCount and the
                        // indices stay stable while this loop walks them; the Text child is kept.
                        for (int i = 0; i < coinGroupItem.Object.transform.childCount; i++)
                        {
                            if (coinGroupItem.Object.transform.GetChild(i).name != "Text")
                            {
                                Destroy(coinGroupItem.Object.transform.GetChild(i).gameObject);
                            }
                        }
                        // Each child position holds the item ID in z and the offset in x and y.
                        for (int i = 0; i < theGroup.ChildrenPos.Count; i++)
                        {
                            ItemIDAndPos groupItemData = new ItemIDAndPos();
                            groupItemData.ID = theGroup.ChildrenPos[i].z.ToString();
                            groupItemData.X = theGroup.ChildrenPos[i].x;
                            groupItemData.Y = theGroup.ChildrenPos[i].y;
                            // Matches by comparing decimal text; children whose ID has no item
                            // config are skipped.
                            ItemConfigData ic = (from c in items
                                                 where c.ID.ToString() == groupItemData.ID
                                                 select c).SingleOrDefault();
                            if (ic != null)
                            {
                                // The prefab is loaded from Resources under Prefabs/Holes by the
                                // item's AvatarName.
                                GameObject obj = (GameObject)Instantiate(Resources.Load("Prefabs/Holes/" + ic.AvatarName));
                                obj.transform.parent = coinGroupItem.Object.transform;
                                // x is negated and y goes to local z at a fixed height of -5; for
                                // example x 3, y 4 gives (-3, -5, 4).
                                obj.transform.localPosition = new Vector3(-groupItemData.X, -5, groupItemData.Y);
                            }
                        }
                        // Scale is reset to 1 after the rebuild.
                        coinGroupItem.Object.transform.localScale = new Vector3(1, 1, 1);
                    }
                    // Cleared even when no group matched.
                    coinGroupID = string.Empty;

                }
            }
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Footer at the screen's lower right with file name, difficulty and totals read from MyInPut,
    /// plus save and return buttons.
    /// </summary>
    private void SettingGroupView()
    {
        GUI.Label(new Rect(Screen.width - 600, Screen.height - 30, 600, 30), "当前编辑文件:" + XMLFileCommand.Instance.gameLevelXML.MyFileName + "  难度:" + XMLFileCommand.Instance.gameLevelXML.MyDifficulty);
        GUI.Label(new Rect(Screen.width - 600, Screen.height - 80, 600, 30), "当前关卡总金币:" + MyInPut.m_allCoins);
        GUI.Label(new Rect(Screen.width - 600, Screen.height - 120, 600, 30), "当前关卡总经验:" + MyInPut.m_allExp);
        GUI.Label(new Rect(Screen.width - 600, Screen.height - 160, 600, 30), "当前关卡总分数:" + MyInPut.m_allScores);
        if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 60, 100, 30), "保存"))
        {
            XMLFileCommand.Instance.SaveGameLevelFile();
        }
        if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 30, 100, 30), "返回"))
        {
            // The level is released before the state changes; with the new state, OnGUI and
            // Update's cleanup stop from the next call on.
            XMLFileCommand.Instance.DestroyMe();
            MyInPut.MyEditorState = EditStatus.SelecttingGameLevel;
        }
    }

    private void CheckGainHoleState()
    {


    }
}
