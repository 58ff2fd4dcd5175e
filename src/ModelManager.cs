using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class PackageModel : Model
{
    public const string ModelName = "Package";

    /// <summary>
    /// Each entry is the exp needed to leave the level at that index, so index 0 is displayed level
    /// 1. The last entry is a ceiling that stops AddExp from indexing past the end.
    /// </summary>
    public int[] UpgradeExpNeed = { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1050, 1050, 1050, 1050, 1050, 
                                    1512, 1512, 1512, 1512, 1512, 1512, 1512, 1512, 1512, 1512, 1764, 1764, 1764, 1764, 1764, 
                                    2205, 2205, 2205, 2205, 2520, 2520, 2520, 2520, 3360, 3360, 3360, 3780, 3780, 3780, 11340, 
                                    11340, 12600, 12600, 12600, 12600, 15000, 15000, 15000, 15000, 15000, 15000, 15000, 15000, 
                                    15000, 15000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000,
                                    20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000,
                                    20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000,
                                    999999 };

    private int m_exp;
    private int m_levelHighest;
    private int m_level;
    private int m_diamond;
    private int m_coin;
    private int m_cream;
    private int m_score;
    private int m_resetDaysLeft;
    private int m_messageCount;
    private int m_recSendEnergy;
    private int m_recAskEnergy;
    /// <summary>
    /// Pet List 
    /// </summary>
    List<PetData> m_petList;
    List<AvatarData> m_avatarList;
    List<SkillData> m_skillList;
    List<PetEggData> m_eggList;
    List<BoostData> m_boostList;
    List<DiamondShopItemData> m_diamondItemList;
    List<DiamondShopItemData> m_energyItemList;
    List<DiamondShopItemData> m_coinItemList;
    List<DiamondShopItemData> m_creamItemList;
    List<MessageData> m_messageList;
    List<AskFriendData> m_AskFriendList;
    List<NearByPlayerData> m_nearByPlayerList;
    /// <summary>
    /// One shared args object is reused for every currency change, so a listener that keeps it will
    /// see its Num overwritten by the next change.
    /// </summary>
    NumChangeArgs m_numChangeArgs;
    AddLogCommand m_addLogCommand;
    ChallengeTaskData m_challengeTaskData;
    string m_NoticeInfo;

    public PackageModel()
        : base()
    {
        m_modelName = ModelName;
        m_numChangeArgs = new NumChangeArgs();
        m_challengeTaskData = new ChallengeTaskData();
    }

    /// <summary>
    /// Init the Player's Information
    /// </summary>
    public void Init()
    {
        m_avatarList = new List<AvatarData>();
        m_addLogCommand = new AddLogCommand();
    }
    public void InitData(Hashtable userInfo)
    {
        // The "user" table must hold diamond, exp, score, coin, cream and max_level; a missing key
        // throws, and a non-number throws from int.Parse.
        Hashtable user = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "user"));
        m_diamond = int.Parse(user["diamond"].ToString());
        // The server sends total exp; GetCurrentLevel turns it into a zero-based level index and
        // leaves only the remainder in m_exp.
        m_exp = int.Parse(user["exp"].ToString());
        m_level = GetCurrentLevel();
        m_score = int.Parse(user["score"].ToString());
        m_coin = int.Parse(user["coin"].ToString());
        m_cream = int.Parse(user["cream"].ToString());
        m_levelHighest = int.Parse(user["max_level"].ToString());
        // Both values come from the outer table, not from "user". The result is their difference,
        // e.g. score_flush 500 and server_time 200 give 300.
        ResetDaysLeft = int.Parse(userInfo["score_flush"].ToString()) - int.Parse(userInfo["server_time"].ToString());
    }


    #region Diamond

    /// <summary>
    /// Get player's Diamond Count
    /// </summary>
    public int Diamond
    {
        get { return m_diamond; }
        private set { m_diamond = value; }
    }

    /// <summary>
    /// Add player's Diamond Count
    /// </summary>
    public void AddDiamond(int count)
    {
        // Adding never checks the sign or an upper bound, so a negative count lowers the balance
        // without the check DelDiamond makes.
        Diamond += count;
        m_numChangeArgs.Num = count;
        AudioManager.Instance.Play(UIAudioTypes.DiamondAdd);
        Refresh("Diamond", m_numChangeArgs);
    }

    /// <summary>
    /// Del player's Diamond Count
    /// </summary>
    public void DelDiamond(int count)
    {
        // A spend larger than the balance is ignored silently; no event is raised, so callers
        // should test CheckDiamond first.
        if (Diamond >= count)
        {
            Diamond -= count;
            m_numChangeArgs.Num = -count;
            Refresh("Diamond", m_numChangeArgs);
        }
    }

    /// <summary>
    /// Check whether the player has the enough diamond to buy
    /// </summary>
    public bool CheckDiamond(int count)
    {
        return Diamond >= count;
    }
    #endregion

    #region Cream/Coin/Exp

    /// <summary>
    /// Get Player's Cream Count
    /// </summary>
    public int Cream
    {
        // Only the reported value is capped at 9999999; the stored field can keep growing. Since
        // Cream += reads through this getter, adding to a balance above the cap first truncates it
        // to 9999999.
        get { return Mathf.Min(m_cream, 9999999); }
        private set
        {
            m_cream = value;
        }
    }

    /// <summary>
    /// Check the Player get the count of cream
    /// </summary>
    public bool CheckCreams(int creamValue)
    {
        if (Cream >= creamValue)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Add Player's Cream Count
    /// </summary>
    public void AddCream(int count)
    {
        Cream += count;
        m_numChangeArgs.Num = count;
        AudioManager.Instance.Play(UIAudioTypes.CreamAdd);
        Refresh("Cream", m_numChangeArgs);
    }

    /// <summary>
    /// Delete Player's Cream Count
    /// </summary>
    public void DelCream(int count)
    {
        if (Cream >= count)
        {
            Cream -= count;
            m_numChangeArgs.Num = -count;
            Refresh("Cream", m_numChangeArgs);
        }
    }

    /// <summary>
    /// Get Player's Coin Count
    /// </summary>
    public int Coin
    {
        // Same cap as Cream. Coin += reads the capped value, so the stored balance can never rise
        // above 9999999 plus the amount just added.
        get { return Mathf.Min(m_coin, 9999999); }
        private set
        {
            m_coin = value;
        }
    }

    /// <summary>
    /// Check the Player get the count of coin
    /// </summary>
    public bool CheckCoins(int coinValue)
    {
        if (Coin >= coinValue)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Add Player's Coin Count
    /// </summary>
    public void AddCoin(int count)
    {
        // The log is written before the balance changes and records the amount gained, not the new
        // total.
        m_addLogCommand.Execute(LogRecordTypes.GetCoin, count);
        Coin += count;
        m_numChangeArgs.Num = count;
        AudioManager.Instance.Play(UIAudioTypes.CoinAdd);
        Refresh("Coin", m_numChangeArgs);
    }

    /// <summary>
    /// Delete Player's Coin Count
    /// </summary>
    public void DelCoin(int count)
    {
        if (Coin >= count)
        {
            Coin -= count;
            m_numChangeArgs.Num = -count;
            Refresh("Coin", m_numChangeArgs);
        }
    }

    /// <summary>
    /// Get the Player's Exp in the current level
    /// </summary>
    public int Exp
    {
        get { return m_exp; }
        private set
        {
            m_exp = value;
            // Every assignment raises a "Exp" refresh, so AddExp raises one per level crossed plus
            // one for the add itself.
            Refresh("Exp");
        }
    }

    /// <summary>
    /// Get the Need total exp of the Player's current level
    /// </summary>
    public int ExpNeed
    {
        // m_level is the zero-based index, so this is the cost of the current level, not of the
        // level after Level.
        get { return UpgradeExpNeed[m_level]; }
    }

    /// <summary>
    /// Get the Player's Level
    /// </summary>
    private int GetCurrentLevel()
    {
        int index = 0;
        // Each pass subtracts one level's cost, e.g. 350 exp: 350-100=250, 250-200=50, leaving
        // index 2 (displayed Level 3) with 50 exp. The index stops at the end of UpgradeExpNeed.
        while (index < UpgradeExpNeed.Length && m_exp >= UpgradeExpNeed[index])
        {
            m_exp -= UpgradeExpNeed[index];
            index++;
        }

        return index;
    }

    /// <summary>
    /// Add the Player Exp
    /// </summary>
    public void AddExp(int exp)
    {
        Exp += exp;
        // A single large gain can cross several levels; the loop carries the leftover exp into
        // each following level.
        while (m_exp >= ExpNeed)
        {
            //Add Exp And LevelUpEvent

            Exp = m_exp - ExpNeed;
            // Level's getter already adds one to m_level, so the value m_level + 1 is passed
            // explicitly instead of reading Level back.
            Level = m_level + 1;
            new AddLogCommand().Execute(LogRecordTypes.HaveLevel, Level);
        }
    }
    #endregion

    #region Score

    /// <summary>
    /// Get the player's score
    /// </summary>
    public int Score
    {
        get { return m_score; }
        private set
        {
            m_score = value;
            // The friend list is re-sorted before the refresh so listeners of "Score" already see
            // the new ordering.
            new SortFrdListCommand().Execute();
            Refresh("Score");
        }
    }

    /// <summary>
    /// Add the Player's Score
    /// </summary>
    public FriendData SetScore(int score)
    {
        // Only a new best counts; an equal or lower score changes nothing and returns null.
        if (score > Score)
        {
            m_addLogCommand.Execute(LogRecordTypes.GetScore, score);
            // The rank is read before and after the score changes; a different rank returns the
            // friend entry now at the new position.
            int myRank = ObjectManager.MyFrdModel.GetRank();
            Score = score;
            int New = ObjectManager.MyFrdModel.GetRank();
            if (myRank != New)
                return ObjectManager.MyFrdModel.FrdList[New];
        }
        return null;
    }
    #endregion

    #region Pet Eggs
    /// <summary>
    /// Get the Player's Pet Eggs
    /// </summary>
    public List<PetEggData> PetEggList
    {
        get { return m_eggList; }
    }

    /// <summary>
    /// Update the Player's Pet Eggs
    /// </summary>
    public void UpdatePetEggData(List<PetEggData> petEggDatas)
    {
        if (m_eggList == null)
        {
            // Only the first list is kept; later calls are ignored while an egg list already
            // exists.
            m_eggList = petEggDatas;
        }
    }
    #endregion

    #region Pet
    /// <summary>
    /// Sort the Petlist by Quality
    /// </summary>
    public void SortPetList()
    {
        if (m_petList == null)
            return;
        m_petList.Sort(new PetListSortByStar());
        for (int i = 0; i < m_petList.Count; i++)
        {
            // A zero-padded index, e.g. 42 becomes "0000042", so sorting by this string keeps the
            // same order as the sort above.
            m_petList[i].SortName = i.ToString("D7");
        }
    }

    /// <summary>
    /// Get the Player's Pet List
    /// </summary>
    public List<PetData> PetList
    {
        get { return m_petList; }
    }

    /// <summary>
    /// Update the Player's Pet Data
    /// </summary>
    public void UpdatePetData(List<PetData> petDatas)
    {
        if (m_petList == null)
        {
            m_petList = petDatas;
        }
        else
        {
            // Entries are merged by PetID: unknown pets are appended and known ones updated in
            // place, so pets missing from the new list are kept.
            petDatas.ApplyAllItem(delegate(PetData item)
            {
                PetData temp = m_petList.Find(delegate(PetData pet) { return pet.PetID == item.PetID; });
                if (temp == null)
                {
                    m_petList.Add(item);
                }
                else
                {
                    temp.Update(item);
                }
            });
        }
        new AddLogCommand().Execute(LogRecordTypes.HavePet, m_petList.Count);
    }

    /// <summary>
    /// Add the new Pet into the Playe's Pet List
    /// </summary>
    public void AddPet(PetData petData)
    {
        if (!m_petList.Exists(delegate(PetData item) { return item.PetID == petData.PetID; }))
        {
            m_petList.Add(petData);
            new AddLogCommand().Execute(LogRecordTypes.HavePet, m_petList.Count);
            Refresh("PetList");
        }
        // The event is raised even when the pet was already owned, so the "get a pet" display
        // still runs for duplicates.
        RaiseEvent(NotifyEventTypes.ActionGetAPet.ToString(), new GetAPetEventArgs() { ThePetData = petData });
    }

    /// <summary>
    /// Add the New PetEgg into the Player's Pet Egg List
    /// </summary>
    public void AddPetEgg(PetEggData petData)
    {
        // Contains uses reference equality unless PetEggData overrides Equals, so the egg must be
        // the instance already held in the list.
        if (m_eggList.Contains(petData))
        {
            petData.OwnedNum++;
        }
    }

    /// <summary>
    /// Player Choose the Pet
    /// </summary>
    public void ChoosePet(PetData petData)
    {
        // Clearing every pet first leaves exactly one pet in use, provided petData is an entry of
        // this list.
        m_petList.ApplyAllItem(delegate(PetData item) { item.IsUsing = false; });
        petData.IsUsing = true;
        RaiseEvent(NotifyEventTypes.EventUsePet.ToString());
    }
    #endregion

    #region Level

    /// <summary>
    /// Get the Player's Level
    /// </summary>
    public int Level
    {
        // m_level is zero-based; Level shows it one-based, and the setter stores its argument
        // directly as the index.
        get { return m_level + 1; }
        private set
        {
            m_level = value;
            Refresh("Level");
        }
    }
    /// <summary>
    /// Get the Player's Highest Level
    /// </summary>
    public int LevelHighest
    {
        get { return m_levelHighest; }
        set { m_levelHighest = value; }
    }
    #endregion

    /// <summary>
    /// Get the Player's Skill List which are used in the match
    /// </summary>
    public List<SkillData> SkillList
    {
        get { return m_skillList; }
    }

    /// <summary>
    /// Update the Skill Data
    /// </summary>
    public void UpdateSkillData(List<SkillData> skillList)
    {
        if (m_skillList == null)
        {
            m_skillList = skillList;
        }
        else
        {
            skillList.ApplyAllItem(delegate(SkillData item)
            {
                SkillData temp = m_skillList.Find(delegate(SkillData skill) { return skill.SkillID == item.SkillID; });
                if (temp == null)
                {
                    m_skillList.Add(item);
                }
                else
                {
                    temp.Update(item);
                }
            });
        }
    }

    /// <summary>
    /// Upgrade the Player's Skill
    /// </summary>
    public void UpgradeSkill(string skillID)
    {
        m_skillList.ApplyAllItem(delegate(SkillData item)
        {
            // The ID is parsed inside the loop for every skill; a non-numeric skillID throws a
            // FormatException.
            if (item.SkillID == int.Parse(skillID))
            {
                item.CurrentLevel++;
                RaiseEvent(NotifyEventTypes.ActionSkillUpgrade.ToString());
            }
        });
    }

    /// <summary>
    /// Get the Player's Boost List which are used in the match
    /// </summary>
    public List<BoostData> BoostList
    {
        get { return m_boostList; }
    }

    /// <summary>
    /// Update the Boost Data
    /// </summary>
    public void UpdateBoostData(List<BoostData> boostList)
    {
        if (m_boostList == null)
        {
            m_boostList = boostList;
        }
        else
        {
            boostList.ApplyAllItem(delegate(BoostData item)
            {
                BoostData temp = m_boostList.Find(delegate(BoostData boost) { return boost.ID == item.ID; });
                if (temp == null)
                {
                    m_boostList.Add(item);
                }
                else
                {
                    temp.Update(item);
                }
            });
        }
    }

    /// <summary>
    /// Add Boost By ID
    /// </summary>
    public void AddBoostByID(int boostID)
    {
        BoostData temp = GetBoostByID(boostID);
        if (temp != null)
        {
            temp.OwnCount++;
        }
    }

    /// <summary>
    /// Get the Own Boost Data Information By BoostID
    /// </summary>
    public BoostData GetBoostByID(int boostID)
    {
        return m_boostList.Find(delegate(BoostData item) { return item.ID == boostID; });
    }

    public void UseBoost(BoostData boostData)
    {
        // No lower bound is checked, so the count can go below zero if the caller has not checked
        // OwnCount.
        boostData.OwnCount--;
    }

    /// <summary>
    /// Get the Player's Avatar List
    /// </summary>
    public List<AvatarData> AvatarList
    {
        get { return m_avatarList; }
    }

    /// <summary>
    /// Update the Avatar data information by data got from server
    /// </summary>
    public void UpdateAvatarData(List<AvatarData> avatarDataList)
    {
        if (m_avatarList == null)
        {
            m_avatarList = avatarDataList;
        }
        else 
        {
            avatarDataList.ApplyAllItem(delegate(AvatarData item)
            {
                AvatarData temp = m_avatarList.Find(delegate(AvatarData avatar) { return avatar.AvatarID == item.AvatarID; });
                if (temp == null)
                {
                    m_avatarList.Add(item);
                }
                else
                {
                    temp.Update(item);
                }
            });
        }
    }

    /// <summary>
    /// Add an Avatar got from server, or update the one already held
    /// </summary>
    public void AddAvatar(AvatarData avatarData)
    {
        UpdateAvatarData(new List<AvatarData>() { avatarData });
    }

    /// <summary>
    /// Buy the Avatar
    /// </summary>
    public void BuyAvatar(AvatarData avatarData)
    {
        if (m_avatarList.Contains(avatarData))
        {
            avatarData.IsOwn = true;
            RaiseEvent(NotifyEventTypes.EventBuyAvatar.ToString());
        }
    }

    /// <summary>
    /// Get the Player's Using Avatar Information
    /// </summary>
    public AvatarData GetChooseAvatar()
    {
        return m_avatarList.Find(delegate(AvatarData item) { return item.IsUsing; });
    }

    /// <summary>
    /// Get the Avatar Information
    /// </summary>
    public AvatarData GetAvatarDataByID(int avatarID)
    {
        return m_avatarList.Find(delegate(AvatarData item) { return item.AvatarID == avatarID; });
    }

    /// <summary>
    /// Get the Player's receive Social Message Count
    /// </summary>
    public int FrdMessageCount { get; set; }

    /// <summary>
    /// Get the Player's receive Message Count
    /// </summary>
    /// <value>The message count.</value>
    public int MessageCount
    {
        get
        {
            if (m_messageList == null)
            {
                // The stored count is used only until a message list has arrived; afterwards the
                // list size wins and the setter has no visible effect.
                return m_messageCount;
            }
            else
            {
                return m_messageList.Count;
            }
        }
        set
        {
            m_messageCount = value;
        }
    }

    /// <summary>
    /// Get the Player's message list
    /// </summary>
    /// <value>The message item list.</value>
    public List<MessageData> MessageItemList
    {
        get { return m_messageList; }
    }

    /// <summary>
    /// Update the Player's message list
    /// </summary>
    /// <param name="messageItemList">Message item list.</param>
    public void UpdateMessageItemList(List<MessageData> messageItemList)
    {
        if (m_messageList == null)
        {
            m_messageList = messageItemList;
        }
        else
        {
            // The existing list is refilled instead of replaced, so holders of the MessageItemList
            // reference see the new contents.
            m_messageList.Clear();
            m_messageList.AddRange(messageItemList);
        }
    }
    /// <summary>
    /// Get the Player's DiamondItemList 
    /// </summary>
    public List<DiamondShopItemData> DiamondItemList
    {
        get { return m_diamondItemList; }
    }

    /// <summary>
    /// Update the Diamond Data information by data got from server
    /// </summary>
    public void UpdateDiamondItemList(List<DiamondShopItemData> diamondItemList)
    {
        if (m_diamondItemList == null)
        {
            m_diamondItemList = diamondItemList;
        }
        else
        {
            diamondItemList.ApplyAllItem(delegate(DiamondShopItemData item)
            {
                DiamondShopItemData temp = m_diamondItemList.Find(delegate(DiamondShopItemData diamondShopItem) { return diamondShopItem.ItemID == item.ItemID; });
                if (temp == null)
                {
                    m_diamondItemList.Add(item);
                }
                else
                {
                    temp.Update(item);
                }
            });
        }
    }

    /// <summary>
    /// Get the Player's CoinItemList 
    /// </summary>
    public List<DiamondShopItemData> CoinItemList
    {
        get { return m_coinItemList; }
    }

    /// <summary>
    /// Update the Coin Data information by data got from server
    /// </summary>
    public void UpdateCoinItemList(List<DiamondShopItemData> coinItemList)
    {
        if (m_coinItemList == null)
        {
            m_coinItemList = coinItemList;
        }
        else
        {
            coinItemList.ApplyAllItem(delegate(DiamondShopItemData item)
            {
                DiamondShopItemData temp = m_coinItemList.Find(delegate(DiamondShopItemData coinItem) { return coinItem.ItemID == item.ItemID; });
                if (temp == null)
                {
                    m_coinItemList.Add(item);
                }
                else
                {
                    temp.Update(item);
                }
            });
        }
    }

    /// <summary>
    /// Get the Player's CreamItemList 
    /// </summary>
    public List<DiamondShopItemData> CreamItemList
    {
        get { return m_creamItemList; }
    }

    /// <summary>
    /// Update the Cream Data information by data got from server
    /// </summary>
    public void UpdateCreamItemList(List<DiamondShopItemData> creamItemList)
    {
        if (m_creamItemList == null)
        {
            m_creamItemList = creamItemList;
        }
        else
        {
            creamItemList.ApplyAllItem(delegate(DiamondShopItemData item)
            {
                DiamondShopItemData temp = m_creamItemList.Find(delegate(DiamondShopItemData coinItem) { return coinItem.ItemID == item.ItemID; });
                if (temp == null)
                {
                    m_creamItemList.Add(item);
                }
                else
                {
                    temp.Update(item);
                }
            });
        }
    }

    /// <summary>
    /// Get the Permit days of player to reset the Score
    /// </summary>
    /// <value>The reset days left.</value>
    public int ResetDaysLeft
    {
        get { return m_resetDaysLeft; }
        set { m_resetDaysLeft = value; }
    }

    #region Request
    public void RqtBuyCoin(string num, string isRMB = "")
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyCoinAction, num, isRMB);
    }

    public void RqtBuyDiamond(string num, string isRMB = "")
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyDiamondAction, num, isRMB);
    }

    public void RqtBuyCream(string ID, string isRMB = "")
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.BuyCreamAction, ID, isRMB);
    }

    public void RqtUseAvatar(string ID)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.UseAvatarAction, ID);
    }

    public void RqtSendEnergy(string PlayerID, string type, string mailSendTime)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.SendLifeAction, PlayerID, type, mailSendTime);
    }

    public void RqtBuyItem(string ID, string IsRMB = "")
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyItemAction, ID, IsRMB);
    }

    public void RqtSelectAvatar(string ID)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.UseAvatarAction, ID);
    }

    public void RqtBuyPetEgg(string ID, string IsRMB = "")
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyAndUseItemAction, ID, IsRMB);
    }

    public void RqtChoosePet(string ID)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.UsePetAction, ID);
    }

    public void RqtUpgradeSkill(string ID, int currentLevel)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        // The server is asked for the target level, one above the level passed in.
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.UpgradeSkillAction, ID, (currentLevel + 1).ToString());
    }

    public void RqtUpdateFrdList()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.LoginGateServerGetFriendListAction);
    }

    public void RqtUpdateMsgList()
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.LoadMessageAction);
    }

    /// <summary>
    /// Rqt mail accessory.
    /// </summary>
    /// <param name="PlayerID">Player identifier.</param>
    /// <param name="mailSendTime">Mail send time.</param>
    /// <param name="index">Index.</param>
    /// <param name="receiveType">Receive type.1 Receive,2 Decline</param>
    public void RqtMailAccessory(string PlayerID, string mailSendTime, string index, string receiveType = "1")
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.ReceiveMailAccessory, receiveType, PlayerID, mailSendTime, index);
    }

    /// <summary>
    /// Rqt the get login prize.
    /// </summary>
    public void RqtGetLoginPrize()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLoginPrizeAction);
    }
    #endregion

    public GenderTypes Gender
    {
        get
        {
            // Throws a NullReferenceException if no avatar is marked IsUsing. Integer division
            // drops the last two digits, so IDs 4001100 to 4001199 give Female.
            if (GetChooseAvatar().AvatarID / 100 == 40011)
            {
                return GenderTypes.Female;
            }
            else
            {
                return GenderTypes.Male;
            }
        }
    }

    public ChallengeTaskData ChallengeTaskData
    {
        get { return m_challengeTaskData; }
        set { m_challengeTaskData = value; }
    }


    public string NoticeInfo
    {
        get { return m_NoticeInfo; }
        set { m_NoticeInfo = value; }
    }
}

/// <summary>
/// Orders pets by Quality descending, then by PetID ascending.
/// </summary>
class PetListSortByStar : IComparer<PetData>
{
    public PetListSortByStar()
    { }

    public int Compare(PetData x, PetData y)
    {
        if (y.Quality != x.Quality)
        {
            // Subtraction is used as the comparison result, which stays correct only while the
            // values are far from the int limits.
            return y.Quality - x.Quality;
        }
        return x.PetID - y.PetID;
    }
}
/// <summary>
/// Orders nearby players by score, highest first.
/// </summary>
class NearByFrdSort : IComparer<NearByPlayerData>
{
    public NearByFrdSort()
    { }

    public int Compare(NearByPlayerData X, NearByPlayerData Y)
    {
        return Y.score - X.score;
    }
}
