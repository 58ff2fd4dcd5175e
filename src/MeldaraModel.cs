/*
 * Holds the state of the player's character during a run and tells listeners about changes.
 * Setters such as Type, Position, State, Score, Coin and PosLevel call Refresh with a property
 * name, and Score, Coin and PosLevel also send a log record. Init builds the ability lists, gives
 * each ability this model and registers the game-over handler. InitData then resets the per-run
 * values by writing fields directly, so no refresh or log is sent. Fever and item durations are
 * worked out from owned skills and the chosen pet on first read and cached until InitData or
 * ChoosePet clears them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lucas数据
/// </summary>
public class MeldaraModel : Model
{
  #region 常量

  public const string ModelName = "Meldara";

  #endregion

  public MeldaraModel()
  {
    m_modelName = ModelName;
  }

  #region 属性

  private MeldaraTypes m_type;
  /// <summary>
  /// 类型
  /// </summary>
  public MeldaraTypes Type
  { 
    get
    {
      return m_type;
    }
    // Refresh runs on every assignment, even when the value is unchanged.
    set
    {
      m_type = value;
      Refresh("Type", null);
    }
  }

  private Vector3 m_position;
  /// <summary>
  /// 位置
  /// </summary>
  public Vector3 Position
  {
    get
    {
      return m_position;
    }
    set
    {
      m_position = value;
      Refresh("Position", null);
    }
  }

  /// <summary>
  /// 是否在引导
  /// </summary>
  public bool IsGuide;

  public bool Stop;

  /// <summary>
  /// 状态
  /// </summary>
  private MeldaraStates m_state;
  /// <summary>
  /// 状态
  /// </summary>
  public MeldaraStates State
  {
    get
    {
      return m_state;
    }
    set
    {
      m_state = value;
      Refresh("State", null);
    }
  }

  /// <summary>
  /// 附加状态
  /// </summary>
  private MeldaraAdditionState m_additionState;
  /// <summary>
  /// 附加状态
  /// </summary>
  public MeldaraAdditionState AdditionState
  {
    get
    {
      return m_additionState;
    }
    // Assigning here calls no Refresh; AddAdditonState and RemoveAdditionState send it after
    // changing the bits.
    set
    {
      m_additionState = value;
    }
  }

  /// <summary>
  /// Holds the most recent change to AdditionState for listeners of the AdditionState refresh.
  /// </summary>
  private MeldaraAdditionState m_additionChange;
  /// <summary>
  /// 附加状态
  /// </summary>
  public MeldaraAdditionState AdditionChange
  {
    get
    {
      return m_additionChange;
    }
    set
    {
      m_additionChange = value;
    }
  }

  private List<string> m_bonusWord;
  /// <summary>
  /// 收集的Bonus字母
  /// </summary>
  public List<string> BonusWord
  {
    get
    {
      return m_bonusWord;
    }
    set
    {
      m_bonusWord = value;
    }
  }

  /// <summary>
  /// 生命
  /// </summary>
  private int m_life;
  /// <summary>
  /// 生命
  /// </summary>
  public int Life
  {
    get
    {
      return m_life;
    }
    set
    { 
      m_life = value;
    }
  }

  /// <summary>
  /// Time in FeverTime
  /// </summary>
  public float InFeverTime;

  private int m_score;
  /// <summary>
  /// 得分
  /// </summary>
  public int Score
  { 
    get
    {
      return m_score;
    }
    set
    {
      m_score = value;
      Refresh("Score", null);

      // Uses the command created in Init, so this setter works only after Init has run.
      m_addLogCommand.Execute(LogRecordTypes.HaveScore, m_score);
    }
  }

  private int m_clearTimes;
  /// <summary>
  /// 免费得分
  /// </summary>
  public int ClearTimes
  {
    get
    {
      return m_clearTimes;
    }
    set
    {
      m_clearTimes = value;
      Refresh("Score", null);

      m_addLogCommand.Execute(LogRecordTypes.HaveScore, m_score);
    }
  }

  private int m_coin;
  /// <summary>
  /// 游戏得币
  /// </summary>
  public int Coin
  {
    get
    {
      return m_coin;
    }
    set
    {
      m_coin = value;
      Refresh("Coin", null);

      m_addLogCommand.Execute(LogRecordTypes.HaveCoin, m_coin);
    }
  }

  private int m_exp;
  /// <summary>
  /// 经验
  /// </summary>
  public int Exp
  {
    get
    {
      // Reads return twice PosLevel, so PosLevel 7 reads as 14.
      return m_posLevel * 2;
    }
    set
    {
      m_exp = value;
      Refresh("Experience", null);
    }
  }

  private int m_posLevel;
  /// <summary>
  /// 跳跃层数
  /// </summary>
  public int PosLevel
  {
    get
    {
      return m_posLevel;
    }
    set
    {
      // The event is raised before the new level is stored, and again on each assignment of 2.
      if (value == 2)
      {
        RaiseEvent(NotifyEventTypes.FirstJumpInGame.ToString(), null);
      }
      m_posLevel = value;
      Refresh("PosLevel", null);
      // A new command is made here instead of using m_addLogCommand, so this setter does not
      // depend on Init.
      AddLogCommand cmd = new AddLogCommand();
      cmd.Execute(LogRecordTypes.HaveArrive, m_posLevel);
    }
  }

  private int m_levelGroup;
  /// <summary>
  /// 跳转跳跃层数
  /// </summary>
  public int LevelGroup
  {
    get
    {
      return m_levelGroup;
    }
    set
    {
      m_levelGroup = value;
    }
  }

  private int m_feverGroup;
  /// <summary>
  /// 跳转狂热层数
  /// </summary>
  public int FeverGroup
  {
    get
    {
      return m_feverGroup;
    }
    set
    {
      m_feverGroup = value;
    }
  }

  private int m_myFeverTime;
  /// <summary>
  /// 狂热时间
  /// </summary>
  public int MyFeverTime
  {
    get
    {
      // Zero marks the cache as empty. For example, base 15, skill level 3 at 1.5 per level adds
      // (int)4.5 = 4, and a pet FeverAdd of 2 gives 21.
      if (m_myFeverTime == 0)
      {
        m_myFeverTime = 15;
        SkillData fever = ObjectManager.MyPkgModel.SkillList.Find(item => item.SkillID == 6001004);
        m_myFeverTime += (int)(fever.CurrentLevel * fever.AddPercentPerLevel);
        if (PetModel != null)
        {
          m_myFeverTime += PetModel.FeverAdd;
        }
      }
      return m_myFeverTime;
    }
  }

  private int m_myItemTime;
  /// <summary>
  /// 自定义道具时间
  /// </summary>
  public int MyItemTime
  {
    get
    {
      // -1 marks the cache as empty because 0 is a valid result. The product is truncated: level 4
      // at 0.5 per level gives 2.
      if (m_myItemTime == -1)
      {
        SkillData item = ObjectManager.MyPkgModel.SkillList.Find(data => data.SkillID == 6001003);
        m_myItemTime = (int)(item.CurrentLevel * item.AddPercentPerLevel);
      }
      return m_myItemTime;
    }
  }

  #endregion

  /// <summary>
  /// 卢卡斯速度
  /// </summary>
  public Vector3 MovingSpeed;
  /// <summary>
  /// 当前速度
  /// </summary>
  public Vector3 SpringSpeed;

  /// <summary>
  /// 重力系数
  /// </summary>
  public float Gravity;

  /// <summary>
  /// 是否移动
  /// </summary>
  public bool IsMoving;

  /// <summary>
  /// 是否挣扎
  /// </summary>
  public bool IsStruggle;

  /// <summary>
  /// 救援次数
  /// </summary>
  public int RescuseTimes;

  public Vector3 ThemePos;

  public List<FanView> FanViews;

  public PetModel PetModel;

  public List<BaseAbility> BaseAbilities;
  public List<TimelyAbility> TimelyAbilities;
  public List<TimesAbility> TimesAbilities;
  public List<LevelsAbility> LevelsAbilities;

  public List<int> BoostIDs;

  private AddLogCommand m_addLogCommand;

  public float PetExtraAdd
  {
    get 
    {
      // Turns the pet's percentage into a multiplier: ExtraAdd 20 gives 1.2, and with no pet the
      // multiplier is 1.
      if (PetModel == null) return 1;
      else return PetModel.ExtraAdd * 0.01f + 1f;
    }
  }

  public string InitAvatarName
  {
    get
    {
      string avatarName = ObjectManager.MyPkgModel.GetChooseAvatar().AvatarName;
      // Reading this property also sets m_life, to 2 for Paratrooper, Ninja and RocketMan and to 1
      // for every other avatar, without calling Refresh.
      if (avatarName == MeldaraTypes.Paratrooper.ToString() || avatarName == MeldaraTypes.Ninja.ToString() || avatarName == MeldaraTypes.RocketMan.ToString())
      {
        m_life = 2;
      }
      else
      {
        m_life = 1;
      }
      return avatarName;
    }
  }

  /// <summary>
  /// 初始化
  /// </summary>
  public void Init()
  {   
    // Abilities are set up first and the log command is created last, so setters that log through
    // m_addLogCommand work only after Init returns.
    InitAbilities();
    RegistEventHandler();
    m_addLogCommand = new AddLogCommand();
  }

  public void InitData()
  {
    string avatarName = ObjectManager.MyPkgModel.GetChooseAvatar().AvatarName;
    // Enum.Parse throws if the avatar name is not a MeldaraTypes member name.
    m_type = (MeldaraTypes)Enum.Parse(typeof(MeldaraTypes), avatarName);
    m_position = new Vector3(0f, 1.5f, 0f);
    m_state = MeldaraStates.Stand;
    m_additionState = MeldaraAdditionState.Null;
    m_score = 0;
    m_coin = 0;
    m_bonusWord = new List<string>();
    m_posLevel = 0;
    m_levelGroup = 0;
    m_feverGroup = 0;

    // Clearing both caches makes MyFeverTime and MyItemTime recompute from the current skills on
    // their next read.
    m_myFeverTime = 0;
    m_myItemTime = -1;

    IsMoving = true;
    SpringSpeed = Vector3.zero;
    MovingSpeed = Vector3.zero;

    Gravity = 500f;

    FanViews = new List<FanView>();

    BoostIDs = new List<int>();
  }

	/// <summary>
	/// 更新能力
	/// </summary>
  private void InitAbilities()
  {
    BaseAbilities = new List<BaseAbility>();
    TimelyAbilities = new List<TimelyAbility>();
    TimesAbilities = new List<TimesAbility>();
    LevelsAbilities = new List<LevelsAbility>();

    BaseAbilities.Add(new StandAbility());
    BaseAbilities.Add(new DropAbility());
    BaseAbilities.Add(new JumpAbility());
    BaseAbilities.Add(new DoubleJumpAbility());
    BaseAbilities.Add(new GlideAbility());
    BaseAbilities.Add(new MovingAbility());
    BaseAbilities.Add(new SpringAbility());
    BaseAbilities.Add(new FanAbility());
    BaseAbilities.Add(new BonusAbility());
    BaseAbilities.Add(new CoinAbility());
    BaseAbilities.Add(new ScoreAbility());
    BaseAbilities.Add(new ExperienceAbility());
    BaseAbilities.Add(new TransformAbility());
    BaseAbilities.Add(new GuideAbility());
    TimelyAbilities.Add(new TimelyHurtAbility());
    TimelyAbilities.Add(new TimelyDyingAbility());
    TimelyAbilities.Add(new TimelyStruggleAbility());
    TimelyAbilities.Add(new TimelyRescueAbility());
    TimelyAbilities.Add(new TimelyTransformAbility());
    TimelyAbilities.Add(new TimelyTripleJumpAbility());
    TimelyAbilities.Add(new TimelyMagnetAbility());
    TimelyAbilities.Add(new TimelyRushAbility());
    TimelyAbilities.Add(new TimelyParachuteAbility());
    TimelyAbilities.Add(new TimelyPrepareFeverAbility());
    TimelyAbilities.Add(new TimelyEnterFeverAbility());
    TimelyAbilities.Add(new TimelyInFeverAbility());
    TimelyAbilities.Add(new TimelyExitFeverAbility());
    TimelyAbilities.Add(new TimelyOutFeverAbility());
    TimelyAbilities.Add(new TimelyPrepareThemeAbility());
    TimelyAbilities.Add(new TimelyChangeThemeAbility());
    TimelyAbilities.Add(new TimelyHurtAfterAbility());
    TimelyAbilities.Add(new TimelyExitGuideAbility());
    TimesAbilities.Add(new TimesSuperJumpAbility());
    TimesAbilities.Add(new TimesShieldAbility());
    LevelsAbilities.Add(new LevelsSuperGravityAbility());
    LevelsAbilities.Add(new LevelsAnitMagnetAbility());

    // Each ability gets this model only after all four lists are filled.
    BaseAbilities.ApplyAllItem(item => item.Init(this));
    TimelyAbilities.ApplyAllItem(item => item.Init(this));
    TimesAbilities.ApplyAllItem(item => item.Init(this));
    LevelsAbilities.ApplyAllItem(item => item.Init(this));
  }
  #region 业务逻辑

  /// <summary>
  /// 收集Bonus字母
  /// </summary>
  /// <param name="word"></param>
  public void AddBonusWord(string word)
  {
    BonusWord.Add(word);
    Refresh("BonusWord", null);
    // The list counts as full at five entries, or when it holds the entry BONUS. It is cleared
    // before EndRescue and BonusFull are raised, so listeners see an empty list.
    if (BonusWord.Count >= 5 || BonusWord.Contains("BONUS"))
    {
      ClearBonusWord();
      RaiseEvent(NotifyEventTypes.EventEndRescue.ToString(), null);
      RaiseEvent(NotifyEventTypes.EventBonusFull.ToString(), null);
    }
  }

  /// <summary>
  /// 清除Bonus字母
  /// </summary>
  private void ClearBonusWord()
  {
    BonusWord.Clear();
    Refresh("BonusWord", null);
  }

  /// <summary>
  /// 添加附加状态
  /// </summary>
  /// <param name="state"></param>
  public void AddAdditonState(MeldaraAdditionState state)
  {
    // OR keeps the flags already set, so several addition states can be active at once.
    AdditionState |= state;
    AdditionChange = state;
    Refresh("AdditionState", null);
  }

  /// <summary>
 /// 取消附加状态
 /// </summary>
 /// <param name="state"></param>
  public void RemoveAdditionState(MeldaraAdditionState state)
  {
    // When none of the given bits is set, nothing changes and no refresh is sent.
    if (IsHaveAdditionState(state))
    {
      AdditionState &= ~state;
      // A removal is reported as the complement of the flag, which lets listeners tell it apart
      // from an addition.
      AdditionChange = ~state;
      Refresh("AdditionState", null);
    }
  }

  /// <summary>
  /// 判断附加状态
  /// </summary>
  /// <param name="state"></param>
  /// <returns></returns>
  public bool IsHaveAdditionState(MeldaraAdditionState state)
  {
    bool isContain = true;
    // Returns true when any bit of state is set, so a combined argument matches if even one of its
    // flags is active.
    if ((AdditionState & state) == 0)
    {
        isContain = false;
    }
    return isContain;
  }

  #endregion

  /// <summary>
  /// 选择宠物
  /// </summary>
  /// <param name="petData"></param>
  /// <returns></returns>
  public void ChoosePet(PetData petData)
  {
    PetModel = ModelFactory.GetPetModelByData(petData);
    // Clearing the cache makes the next MyFeverTime read include the new pet's FeverAdd.
    m_myFeverTime = 0;
  }

  public void UseItem(List<int> itemIDs)
  {
    // Keeps the caller's list itself, not a copy.
    BoostIDs = itemIDs;
  }

  private void GameOverHandle(NotifyArgs e)
  {
    // Going through the State setter sends the State refresh before the timed abilities reset
    // their timers.
    State = MeldaraStates.Dying;
    TimelyAbilities.ApplyAllItem(item => item.ResetTime());
  }

  /// <summary>
  /// 注册处理
  /// </summary>
  private void RegistEventHandler()
  {
    AddEventHandler(NotifyEventTypes.GameOver.ToString(), GameOverHandle);
  }
}
