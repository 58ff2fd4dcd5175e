// Stand-in of the game's HTTP server: the in-memory record of the one player it serves.
// The server has no copy of the client's config tables, so prices and rewards that only the
// tables know are not kept here; the record holds what the requests themselves tell.
using System.Collections.Generic;

public class PlayerRecord
{
    public int Id = 10001;
    public string SnsUid = string.Empty;
    public string SessionKey = string.Empty;
    public string Nickname = "玩家10001";
    public int Coins = 5000;
    public int Diamonds = 100;
    public int Cream = 100;
    public int Exp = 0;
    public int Level = 1;
    public int BestScore = 0;
    public int MaxLevel = 0;
    public bool GuideDone = false;
    public int JoinTimes = 1;
    public bool LoginPrizeTaken = false;

    // Lifetime counters read by the achievements (getCoins, feverTimes, clear).
    public int CollectedCoins = 0;
    public int FeverTimes = 0;
    public int ClearTimes = 0;

    public int RescueLeftTimes = 3;
    public int LuckyCoinsToday = 0;
    public int Energy = 25;
    public int MaxEnergy = 25;

    /// <summary>Pet ID to pet level.</summary>
    public Dictionary<int, int> Pets = new Dictionary<int, int> { { 3001001, 1 } };
    public int PetInUse = 3001001;
    public int EggsOpened = 0;

    public List<int> Avatars = new List<int> { 4001001 };
    public int AvatarInUse = 4001001;

    /// <summary>Skill ID to level.</summary>
    public Dictionary<int, int> Skills = new Dictionary<int, int>();

    /// <summary>Boost ID to owned count.</summary>
    public Dictionary<int, int> Boosts = new Dictionary<int, int> { { 2001004, 1 }, { 2001005, 1 }, { 2001006, 1 } };

    /// <summary>
    /// Achievement ID to status: 0 open, 1 achieved, 2 prize taken. The server sends every
    /// achievement of the game's table at login: the first achieved and its prize not yet taken.
    /// </summary>
    public Dictionary<int, int> Achievements = new Dictionary<int, int> { { 9101, 1 }, { 9102, 0 }, { 9103, 0 } };

    /// <summary>
    /// Task ID to status: 0 open, 1 finished. A new player holds the game's per-run task open;
    /// finishTask finishes it and delUnfinishedTask deletes it.
    /// </summary>
    public Dictionary<int, int> Tasks = new Dictionary<int, int> { { 9201, 0 } };

    // Daily challenge task: zero-based stage, progress value (coins collected in runs).
    public int ChallengeStage = 0;
    public int ChallengeValue = 0;
    public string ChallengeMsg = "累计收集金币";
    public string[] ChallengeNeed = { "500", "2000", "5000" };
    public int[] ChallengePrize = { 5, 10, 20 };

    public List<Mail> Mails = new List<Mail>
    {
        new Mail { Type = Mail.CoinBySystem, SendTime = "2024-01-01 10:00", SenderName = "系统", SenderId = "10000", Count = 500 },
        new Mail { Type = Mail.DiamondBySystem, SendTime = "2024-01-01 10:01", SenderName = "系统", SenderId = "10000", Count = 10 },
    };

    public List<Friend> Friends = new List<Friend>
    {
        new Friend { Id = "10002", SnsId = "20000002", Name = "小明", AvatarId = 4001001, Score = 1200, MaxLevel = 3, PetId = 3001002, PetLevel = 2, Exp = 300, SentLifeToMe = true },
        new Friend { Id = "10003", SnsId = "20000003", Name = "小红", AvatarId = 4001101, Score = 800, MaxLevel = 2, PetId = 0, PetLevel = 0, Exp = 100 },
    };

    /// <summary>Chat messages (sendMsg/loadMsg).</summary>
    public List<Message> Messages = new List<Message>();
}

public class Mail
{
    // Mail types as the client's MessageBoxType numbers them, taken in the order
    // MessageView.cs:283-295 lists the members, from 1.
    public const int GaveEnergy = 1;
    public const int AskedEnergy = 2;
    public const int AskedEnergySuccess = 3;
    public const int CoinBySystem = 4;
    public const int DiamondBySystem = 5;
    public const int CreamBySystem = 6;
    public const int EggBySystem = 7;

    public int Type;
    public string SendTime;
    public string SenderName;
    public string Icon = string.Empty;
    public string SenderId;
    public int Count;
    public int PetId;
}

public class Friend
{
    public string Id;
    public string SnsId;
    public string Name;
    public int AvatarId;
    public int Score;
    public int MaxLevel;
    public int PetId;
    public int PetLevel;
    public int Exp;
    public string Picture = string.Empty;
    public bool SentLifeToMe;
    public bool LifeSentByMe;
}

public class Message
{
    public string Content;
    public string FromId;
    public long Created;
    public int IsRead;
}
