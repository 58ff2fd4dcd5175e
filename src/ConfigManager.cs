/*
 * Turns inspector-assigned data tables into string-keyed dictionaries once, in Awake, and serves
 * them to the rest of the game through the static Instance. OrganizeDBs reads two kinds of source.
 * The first is arrays of per-level records, in a normal set and a BonusTime set, keyed by their
 * LevelID. The second is table objects whose _dataTable rows are keyed by a numeric field turned
 * into text with ToString. The dictionary properties return the built maps directly. The GetXByID
 * helpers convert an int the same way and return null when the key is absent. Every map starts
 * null, so none of this is usable before Awake has run.
 */
using System.Collections.Generic;

using UnityEngine;
/// <summary>
/// Lives on a scene object. If any array or table it indexes is null when Awake runs, reading its
/// Length throws NullReferenceException and the remaining maps are never built.
/// </summary>
public class ConfigManager : MonoBehaviour {
    /// <summary>
    /// Table objects whose _dataTable rows OrganizeDBs indexes. DiamondShopDB rows are keyed by
    /// GoodsID, SkillDB rows by SkillID, and the other indexed tables by ID.
    /// </summary>
    public UserNameDataBase UserNameDB;
    public PhysicalItemConfigDataBase PhysicalItemDB;
    public ItemConfigDataBase ItemDB;
    public ItemGroupConfigDataBase ItemGroupDB;
    public PetConfigDataBase PetDB;
    public ShopConfigDataBase DiamondShopDB;
    public AvatarConfigDataBase AvatarDB;
    public GrowingSkillConfigDataBase GrowingDB;
    public LanguageConfigDataBase LanguageDB;
    public BoostItemConfigDataBase BoostItemDB;
    public SkillConfigDataBase SkillDB;
    public AchiConfigDataBase AchiDB;
    public TaskConfigDataBase TaskDB;
    public ADConfigDataBase ADDB;
    public HelpConfigDataBase HelpDB;
    public TipsConfigDataBase TipsDB;
    public ShareConfigDataBase ShareDB;
    public ChallengeTaskConfigDataBase ChallengeTaskDB;
    public MailInfoConfigDataBase mailConfigData;

    
    /// <summary>
    /// Per-level record arrays, each indexed by its LevelID string into the matching dictionary
    /// property below.
    /// </summary>
    public PhysicalItemAccestDatas[] PhysicalItemAccestDatas;
    public GainItemAccestDatas[] GainItemAccestDatas;
    public NonTransfigurationItemAccestDatas[] NonTransfigurationItemAccestDatas;
    public LetterItemAccestDatas[] LetterItemAccestDatas;
    public ItemGroupAccestDatas[] GroupItemAccestDatas;
    public GuideAccestDatas[] GuideAccestDatas;

    /// <summary>
    /// BonusTime counterparts of the arrays above. They go into separate dictionaries, so the same
    /// LevelID can appear in both sets without a key clash.
    /// </summary>
    public PhysicalItemAccestDatas[] BonusTimePhysicalItemAccestDatas;
    public NonTransfigurationItemAccestDatas[] BonusTimeNonTransfigurationItemAccestDatas;
    public LetterItemAccestDatas[] BonusTimeLetterItemAccestDatas;
    public GainItemAccestDatas[] BonusTimeGainItemAccestDatas;
    public ItemGroupAccestDatas[] BonusTimeGroupItemAccestDatas;
    public GuideAccestDatas[] BonusTimeGuideAccestDatas;
    /// <summary>
    /// These stay null until OrganizeDBs fills them. The properties hand out this same instance, so
    /// entries added or removed by one caller are seen by every other caller.
    /// </summary>
    private Dictionary<string, PhysicalItemAccestDatas> m_physicalItemAccestDatasDictionary;
    private Dictionary<string, GainItemAccestDatas> m_GainItemAccestDatasDictionary;
    private Dictionary<string, NonTransfigurationItemAccestDatas> m_NonTransfigurationItemAccestDatasDictionary;
    private Dictionary<string, LetterItemAccestDatas> m_LetterItemAccestDatasDictionary;
    private Dictionary<string, ItemGroupAccestDatas> m_GroupItemAccestDatasDictionary;
    private Dictionary<string, GuideAccestDatas> m_GuideAccestDatasDictionary;
    /// <summary>
    /// Returns null before Awake has run on this component.
    /// </summary>
    public Dictionary<string, PhysicalItemAccestDatas> PhysicalItemAccestDatasDictionary {
        get { return m_physicalItemAccestDatasDictionary; }
    }
    public Dictionary<string, GainItemAccestDatas> GainItemAccestDatasDictionary {
        get { return m_GainItemAccestDatasDictionary; }
    }
    public Dictionary<string, NonTransfigurationItemAccestDatas> NonTransfigurationItemAccestDatasDictionary {
        get { return m_NonTransfigurationItemAccestDatasDictionary; }
    }
    public Dictionary<string, LetterItemAccestDatas> LetterItemAccestDatasDictionary {
        get { return m_LetterItemAccestDatasDictionary; }
    }
    public Dictionary<string, ItemGroupAccestDatas> GroupItemAccestDatasDictionary {
        get { return m_GroupItemAccestDatasDictionary; }
    }
    public Dictionary<string, GuideAccestDatas> GuideAccestDatasDictionary {
        get { return m_GuideAccestDatasDictionary; }
    }
    /// <summary>
    /// Filled from the BonusTime arrays only and never merged with the normal-time maps above, so a
    /// LevelID missing here is not looked up in the normal set.
    /// </summary>
    private Dictionary<string, PhysicalItemAccestDatas> m_BonusTimePhysicalItemAccestDatasDictionary;
    private Dictionary<string, NonTransfigurationItemAccestDatas> m_BonusTimeNonTransfigurationItemAccestDatasDictionary;
    private Dictionary<string, LetterItemAccestDatas> m_BonusTimeLetterItemAccestDatasDictionary;
    private Dictionary<string, GainItemAccestDatas> m_BonusTimeGainItemAccestDatasDictionary;
    private Dictionary<string, ItemGroupAccestDatas> m_BonusTimeGroupItemAccestDatasDictionary;
    private Dictionary<string, GuideAccestDatas> m_BonusTimeGuideAccestDatasDictionary;
    public Dictionary<string, PhysicalItemAccestDatas> BonusTimePhysicalItemAccestDatasDictionary {
        get { return m_BonusTimePhysicalItemAccestDatasDictionary; }
    }
    public Dictionary<string, NonTransfigurationItemAccestDatas> BonusTimeNonTransfigurationItemAccestDatasDictionary {
        get { return m_BonusTimeNonTransfigurationItemAccestDatasDictionary; }
    }
    public Dictionary<string, LetterItemAccestDatas> BonusTimeLetterItemAccestDatasDictionary {
        get { return m_BonusTimeLetterItemAccestDatasDictionary; }
    }
    public Dictionary<string, GainItemAccestDatas> BonusTimeGainItemAccestDatasDictionary {
        get { return m_BonusTimeGainItemAccestDatasDictionary; }
    }
    public Dictionary<string, ItemGroupAccestDatas> BonusTimeGroupItemAccestDatasDictionary {
        get { return m_BonusTimeGroupItemAccestDatasDictionary; }
    }
    public Dictionary<string, GuideAccestDatas> BonusTimeGuideAccestDatasDictionary {
        get { return m_BonusTimeGuideAccestDatasDictionary; }
    }

    /// <summary>
    /// Keys here are the row's numeric field as text, so ID 1001 is stored as "1001". The GetXByID
    /// helpers look up that same form.
    /// </summary>
    private Dictionary<string, UserNameData> m_UserNameDBDictionary;
    private Dictionary<string, PhysicalItemConfigData> m_PhysicalItemDBDictionary;
    private Dictionary<string, ItemConfigData> m_ItemDBDictionary;
    private Dictionary<string, ItemGroupConfigData> m_ItemGroupDBDictionary;
    private Dictionary<string, PetConfigData> m_PetDBDictionary;
    private Dictionary<string, ShopConfigData> m_DiamondShopDBDictionary;
    private Dictionary<string, AvatarConfigData> m_AvatarDBDictionary;
    private Dictionary<string, GrowingSkillConfigData> m_GrowingDBDictionary;
    private Dictionary<string, LanguageConfigData> m_LanguageDBDictionary;
    private Dictionary<string, BoostItemConfigData> m_BoostItemDBDictionary;
    private Dictionary<string, SkillConfigData> m_SkillDBDictionary;
    private Dictionary<string, AchiConfigData> m_AchiDBDictionary;
    private Dictionary<string, TaskConfigData> m_TaskDBDictionary;
    private Dictionary<string, ADConfigData> m_ADDBDictionary;
    private Dictionary<string, HelpConfigData> m_HelpDBDictionary;
    private Dictionary<string, TipsConfigData> m_TipsDBDictionary;
    public Dictionary<string, UserNameData> UserNameDBDictionary {
        get { return m_UserNameDBDictionary; }
    }
    public Dictionary<string, PhysicalItemConfigData> PhysicalItemDBDictionary {
        get { return m_PhysicalItemDBDictionary; }
    }
    public Dictionary<string, ItemConfigData> ItemDBDictionary {
        get { return m_ItemDBDictionary; }
    }
    public Dictionary<string, ItemGroupConfigData> ItemGroupDBDictionary {
        get { return m_ItemGroupDBDictionary; }
    }
    public Dictionary<string, PetConfigData> PetDBDictionary {
        get { return m_PetDBDictionary; }
    }
    public Dictionary<string, ShopConfigData> DiamondShopDBDictionary {
        get { return m_DiamondShopDBDictionary; }
    }
    public Dictionary<string, AvatarConfigData> AvatarDBDictionary {
        get { return m_AvatarDBDictionary; }
    }
    public Dictionary<string, GrowingSkillConfigData> GrowingDBDictionary {
        get { return m_GrowingDBDictionary; }
    }
    public Dictionary<string, LanguageConfigData> LanguageDBDictionary {
        get { return m_LanguageDBDictionary; }
    }
    public Dictionary<string, BoostItemConfigData> BoostItemDBDictionary {
        get { return m_BoostItemDBDictionary; }
    }
    public Dictionary<string, SkillConfigData> SkillDBDictionary {
        get { return m_SkillDBDictionary; }
    }
    public Dictionary<string, AchiConfigData> AchiDBDictionary {
        get { return m_AchiDBDictionary; }
    }

    public Dictionary<string, TaskConfigData> TaskDBDictionary {
        get { return m_TaskDBDictionary; }
    }
    public Dictionary<string, ADConfigData> ADDBDictionary {
        get { return m_ADDBDictionary; }
    }
    public Dictionary<string, HelpConfigData> HelpDBDictionary {
        get { return m_HelpDBDictionary; }
    }
    public Dictionary<string, TipsConfigData> TipsDBDictionary {
        get { return m_TipsDBDictionary; }
    }
    /// <summary>
    /// Builds each dictionary only while its field is still null, so a second call leaves existing
    /// maps untouched. Dictionary.Add throws ArgumentException on a repeated key, so two records
    /// sharing a LevelID, or two rows whose IDs print the same, stop the method in that block. The
    /// map being filled keeps the entries added so far and stays assigned, and every later block is
    /// left null. Because that map is no longer null, a later call will not rebuild it.
    /// </summary>
    void OrganizeDBs() {
        //------------------gamdate---------------------

        if (m_physicalItemAccestDatasDictionary == null) {
            m_physicalItemAccestDatasDictionary = new Dictionary<string, PhysicalItemAccestDatas>();
            // An empty array yields an empty map rather than null, so lookups against it simply
            // miss.
            for (int i = 0; i < PhysicalItemAccestDatas.Length; i++) {
                m_physicalItemAccestDatasDictionary.Add(PhysicalItemAccestDatas[i].LevelID, PhysicalItemAccestDatas[i]);
            }
        }
        if (m_GainItemAccestDatasDictionary == null) {
            m_GainItemAccestDatasDictionary = new Dictionary<string, GainItemAccestDatas>();
            for (int i = 0; i < GainItemAccestDatas.Length; i++) {
                m_GainItemAccestDatasDictionary.Add(GainItemAccestDatas[i].LevelID, GainItemAccestDatas[i]);
            }
        }
        if (m_NonTransfigurationItemAccestDatasDictionary == null) {
            m_NonTransfigurationItemAccestDatasDictionary = new Dictionary<string, NonTransfigurationItemAccestDatas>();
            for (int i = 0; i < NonTransfigurationItemAccestDatas.Length; i++) {
                m_NonTransfigurationItemAccestDatasDictionary.Add(NonTransfigurationItemAccestDatas[i].LevelID, NonTransfigurationItemAccestDatas[i]);
            }
        }
        if (m_LetterItemAccestDatasDictionary == null) {
            m_LetterItemAccestDatasDictionary = new Dictionary<string, LetterItemAccestDatas>();
            for (int i = 0; i < LetterItemAccestDatas.Length; i++) {
                m_LetterItemAccestDatasDictionary.Add(LetterItemAccestDatas[i].LevelID, LetterItemAccestDatas[i]);
            }
        }
        if (m_GroupItemAccestDatasDictionary == null) {
            m_GroupItemAccestDatasDictionary = new Dictionary<string, ItemGroupAccestDatas>();
            for (int i = 0; i < GroupItemAccestDatas.Length; i++) {
                m_GroupItemAccestDatasDictionary.Add(GroupItemAccestDatas[i].LevelID, GroupItemAccestDatas[i]);
            }
        }
        if (m_GuideAccestDatasDictionary == null) {
            m_GuideAccestDatasDictionary = new Dictionary<string, GuideAccestDatas>();
            for (int i = 0; i < GuideAccestDatas.Length; i++) {
                m_GuideAccestDatasDictionary.Add(GuideAccestDatas[i].LevelID, GuideAccestDatas[i]);
            }
        }

        // Built from the BonusTime arrays independently of the normal-time maps, under the same
        // null guard and duplicate-key rule.
        if (m_BonusTimePhysicalItemAccestDatasDictionary == null) {
            m_BonusTimePhysicalItemAccestDatasDictionary = new Dictionary<string, PhysicalItemAccestDatas>();
            for (int i = 0; i < BonusTimePhysicalItemAccestDatas.Length; i++) {
                m_BonusTimePhysicalItemAccestDatasDictionary.Add(BonusTimePhysicalItemAccestDatas[i].LevelID, BonusTimePhysicalItemAccestDatas[i]);
            }
        }
        if (m_BonusTimeNonTransfigurationItemAccestDatasDictionary == null) {
            m_BonusTimeNonTransfigurationItemAccestDatasDictionary = new Dictionary<string, NonTransfigurationItemAccestDatas>();
            for (int i = 0; i < BonusTimeNonTransfigurationItemAccestDatas.Length; i++) {
                m_BonusTimeNonTransfigurationItemAccestDatasDictionary.Add(BonusTimeNonTransfigurationItemAccestDatas[i].LevelID, BonusTimeNonTransfigurationItemAccestDatas[i]);
            }
        }
        if (m_BonusTimeLetterItemAccestDatasDictionary == null) {
            m_BonusTimeLetterItemAccestDatasDictionary = new Dictionary<string, LetterItemAccestDatas>();
            for (int i = 0; i < BonusTimeLetterItemAccestDatas.Length; i++) {
                m_BonusTimeLetterItemAccestDatasDictionary.Add(BonusTimeLetterItemAccestDatas[i].LevelID, BonusTimeLetterItemAccestDatas[i]);
            }
        }
        if (m_BonusTimeGainItemAccestDatasDictionary == null) {
            m_BonusTimeGainItemAccestDatasDictionary = new Dictionary<string, GainItemAccestDatas>();
            for (int i = 0; i < BonusTimeGainItemAccestDatas.Length; i++) {
                m_BonusTimeGainItemAccestDatasDictionary.Add(BonusTimeGainItemAccestDatas[i].LevelID, BonusTimeGainItemAccestDatas[i]);
            }
        }
        if (m_BonusTimeGroupItemAccestDatasDictionary == null) {
            m_BonusTimeGroupItemAccestDatasDictionary = new Dictionary<string, ItemGroupAccestDatas>();
            for (int i = 0; i < BonusTimeGroupItemAccestDatas.Length; i++) {
                m_BonusTimeGroupItemAccestDatasDictionary.Add(BonusTimeGroupItemAccestDatas[i].LevelID, BonusTimeGroupItemAccestDatas[i]);
            }
        }
        if (m_BonusTimeGuideAccestDatasDictionary == null) {
            m_BonusTimeGuideAccestDatasDictionary = new Dictionary<string, GuideAccestDatas>();
            for (int i = 0; i < BonusTimeGuideAccestDatas.Length; i++) {
                m_BonusTimeGuideAccestDatasDictionary.Add(BonusTimeGuideAccestDatas[i].LevelID, BonusTimeGuideAccestDatas[i]);
            }
        }

        // From here on, keys come from a numeric field of each _dataTable row via ToString rather
        // than from a stored string.
        if (m_UserNameDBDictionary == null) {
            m_UserNameDBDictionary = new Dictionary<string, UserNameData>();
            for (int i = 0; i < UserNameDB._dataTable.Length; i++) {
                m_UserNameDBDictionary.Add(UserNameDB._dataTable[i].ID.ToString(), UserNameDB._dataTable[i]);
            }
        }
        if (m_PhysicalItemDBDictionary == null) {
            m_PhysicalItemDBDictionary = new Dictionary<string, PhysicalItemConfigData>();
            for (int i = 0; i < PhysicalItemDB._dataTable.Length; i++) {
                m_PhysicalItemDBDictionary.Add(PhysicalItemDB._dataTable[i].ID.ToString(), PhysicalItemDB._dataTable[i]);
            }
        }
        if (m_ItemDBDictionary == null) {
            m_ItemDBDictionary = new Dictionary<string, ItemConfigData>();
            for (int i = 0; i < ItemDB._dataTable.Length; i++) {
                m_ItemDBDictionary.Add(ItemDB._dataTable[i].ID.ToString(), ItemDB._dataTable[i]);
            }
        }
        if (m_PetDBDictionary == null) {
            m_PetDBDictionary = new Dictionary<string, PetConfigData>();
            for (int i = 0; i < PetDB._dataTable.Length; i++) {
                m_PetDBDictionary.Add(PetDB._dataTable[i].ID.ToString(), PetDB._dataTable[i]);
            }
        }
        // Shop rows are keyed by GoodsID, not ID, so GetShopItemByID expects a goods id.
        if (m_DiamondShopDBDictionary == null) {
            m_DiamondShopDBDictionary = new Dictionary<string, ShopConfigData>();
            for (int i = 0; i < DiamondShopDB._dataTable.Length; i++) {
                m_DiamondShopDBDictionary.Add(DiamondShopDB._dataTable[i].GoodsID.ToString(), DiamondShopDB._dataTable[i]);
            }
        }
        if (m_AvatarDBDictionary == null) {
            m_AvatarDBDictionary = new Dictionary<string, AvatarConfigData>();
            for (int i = 0; i < AvatarDB._dataTable.Length; i++) {
                m_AvatarDBDictionary.Add(AvatarDB._dataTable[i].ID.ToString(), AvatarDB._dataTable[i]);
            }
        }
        if (m_GrowingDBDictionary == null) {
            m_GrowingDBDictionary = new Dictionary<string, GrowingSkillConfigData>();
            for (int i = 0; i < GrowingDB._dataTable.Length; i++) {
                m_GrowingDBDictionary.Add(GrowingDB._dataTable[i].ID.ToString(), GrowingDB._dataTable[i]);
            }
        }
        if (m_LanguageDBDictionary == null) {
            m_LanguageDBDictionary = new Dictionary<string, LanguageConfigData>();
            for (int i = 0; i < LanguageDB._dataTable.Length; i++) {
                m_LanguageDBDictionary.Add(LanguageDB._dataTable[i].ID.ToString(), LanguageDB._dataTable[i]);
            }
        }
        if (m_BoostItemDBDictionary == null) {
            m_BoostItemDBDictionary = new Dictionary<string, BoostItemConfigData>();
            for (int i = 0; i < BoostItemDB._dataTable.Length; i++) {
                m_BoostItemDBDictionary.Add(BoostItemDB._dataTable[i].ID.ToString(), BoostItemDB._dataTable[i]);
            }
        }
        // Skill rows are keyed by SkillID, so a lookup in SkillDBDictionary must pass that value
        // as text.
        if (m_SkillDBDictionary == null) {
            m_SkillDBDictionary = new Dictionary<string, SkillConfigData>();
            for (int i = 0; i < SkillDB._dataTable.Length; i++) {
                m_SkillDBDictionary.Add(SkillDB._dataTable[i].SkillID.ToString(), SkillDB._dataTable[i]);
            }
        }
        if (m_AchiDBDictionary == null) {
            m_AchiDBDictionary = new Dictionary<string, AchiConfigData>();
            for (int i = 0; i < AchiDB._dataTable.Length; i++) {
                m_AchiDBDictionary.Add(AchiDB._dataTable[i].ID.ToString(), AchiDB._dataTable[i]);
            }
        }
        if (m_TaskDBDictionary == null) {
            m_TaskDBDictionary = new Dictionary<string, TaskConfigData>();
            for (int i = 0; i < TaskDB._dataTable.Length; i++) {
                m_TaskDBDictionary.Add(TaskDB._dataTable[i].ID.ToString(), TaskDB._dataTable[i]);
            }
        }
        if (m_ADDBDictionary == null) {
            m_ADDBDictionary = new Dictionary<string, ADConfigData>();
            for (int i = 0; i < ADDB._dataTable.Length; i++) {
                m_ADDBDictionary.Add(ADDB._dataTable[i].ID.ToString(), ADDB._dataTable[i]);
            }
        }
        if (m_HelpDBDictionary == null) {
            m_HelpDBDictionary = new Dictionary<string, HelpConfigData>();
            for (int i = 0; i < HelpDB._dataTable.Length; i++) {
                m_HelpDBDictionary.Add(HelpDB._dataTable[i].ID.ToString(), HelpDB._dataTable[i]);
            }
        }
        if (m_TipsDBDictionary == null) {
            m_TipsDBDictionary = new Dictionary<string, TipsConfigData>();
            for (int i = 0; i < TipsDB._dataTable.Length; i++) {
                m_TipsDBDictionary.Add(TipsDB._dataTable[i].ID.ToString(), TipsDB._dataTable[i]);
            }
        }
        // Item groups are built last. The order of blocks does not affect the result, because no
        // block reads another block's map.
        if (m_ItemGroupDBDictionary == null) {
            m_ItemGroupDBDictionary = new Dictionary<string, ItemGroupConfigData>();
            for (int i = 0; i < ItemGroupDB._dataTable.Length; i++) {
                m_ItemGroupDBDictionary.Add(ItemGroupDB._dataTable[i].ID.ToString(), ItemGroupDB._dataTable[i]);
            }
        }
    }

    /// <summary>
    /// Converts id with ToString to match the keys built in OrganizeDBs, so 42 looks up "42".
    /// Returns null for an unknown id. Throws NullReferenceException if called before Awake,
    /// because the map is still null.
    /// </summary>
    public PhysicalItemConfigData GetPhysicalItemByID(int id) {
        if (PhysicalItemDBDictionary.ContainsKey(id.ToString())) {
            return PhysicalItemDBDictionary[id.ToString()];
        }
        else { return null; }
    }
    /// <summary>
    /// Same lookup pattern against the ID-keyed item map. Returns null when the id has no row.
    /// </summary>
    public ItemConfigData GetItemByID(int id) {
        if (ItemDBDictionary.ContainsKey(id.ToString())) {
            return ItemDBDictionary[id.ToString()];
        }
        else { return null; }
    }
    /// <summary>
    /// 道具持续时间
    /// </summary>
    public int GetItemDurationByID(int id) {
        // An unknown id yields 0 instead of an exception, so a missing item and one whose Duration
        // is 0 look the same to the caller.
        ItemConfigData item = GetItemByID(id);
        if (item == null) { return 0; }
        else { return item.Duration; }
    }
    /// <summary>
    /// Looks up the ID-keyed pet map and returns null when absent.
    /// </summary>
    public PetConfigData GetPetByID(int id) {
        if (PetDBDictionary.ContainsKey(id.ToString())) {
            return PetDBDictionary[id.ToString()];
        }
        else { return null; }
    }
    /// <summary>
    /// Looks up the ID-keyed group map and returns null when absent.
    /// </summary>
    public ItemGroupConfigData GetGroupByID(int id) {
        if (ItemGroupDBDictionary.ContainsKey(id.ToString())) {
            return ItemGroupDBDictionary[id.ToString()];
        }
        else { return null; }
    }
    /// <summary>
    /// The key is the row's GoodsID as text, and the result is null when no row carries that value.
    /// </summary>
    public ShopConfigData GetShopItemByID(int id) {
        if (DiamondShopDBDictionary.ContainsKey(id.ToString())) {
            return DiamondShopDBDictionary[id.ToString()];
        }
        else { return null; }
    }

    /// <summary>
    /// Stays null until a ConfigManager has run Awake. Each Awake overwrites it, so with several
    /// instances the last one to wake is returned.
    /// </summary>
    private static ConfigManager m_instance;
    public static ConfigManager Instance {
        get { return m_instance; }
    }
    void Awake() {
        // Assigned before OrganizeDBs, so Instance is already set even if building a map throws
        // partway.
        m_instance = this;
        OrganizeDBs();
    }
}
