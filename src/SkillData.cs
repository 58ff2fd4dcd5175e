/// <summary>
/// 定义技能能力的类
/// </summary>
public class AbilitySkillData
{
    /// <summary>
    /// 技能ID
    /// </summary>
    public int SkillID;

    /// <summary>
    /// 技能名称
    /// </summary>
    public string SkillName;

    /// <summary>
    /// 技能描述
    /// </summary>
    public string SkillDescription;

    /// <summary>
    /// 技能图标名
    /// </summary>
    public string IconName;

    /// <summary>
    /// 技能类型
    /// </summary>
    public SkillType SkillType;

    /// <summary>
    /// 技能参数
    /// </summary>
    public string[] SkillParam;
}
/// <summary>
/// 技能类
/// </summary>
public class SkillData : PkgDataBase
{
    /// <summary>
    /// ID
    /// </summary>
    public int SkillID;

    /// <summary>
    /// 当前技能等级
    /// </summary>
    public int CurrentLevel;

    /// <summary>
    /// 每种技能每级会增加该能力的增量（速度加乘值，生命线变成分数x10）
    /// </summary>
    public float AddPercentPerLevel;

    /// <summary>
    /// 最高能升到的级数
    /// </summary>
    public int maxLevel;

    /// <summary>
    /// 升一级的基准需要的代币数量
    /// </summary>
    public int BasePrice;

    /// <summary>
    /// 技能的名称
    /// </summary>
    public string SkillName;

    /// <summary>
    /// 技能的详情
    /// </summary>
    string m_skillDetail;

    public string AvatarName;

    /// <summary>
    /// 升下一级需要耗费的代币
    /// </summary>
    public int LevelUpPrice
    {
        get
        {
            // Cost grows with level; BasePrice 100 at level 2 of 5 costs 300, and at the cap it
            // stays 500.
            if (CurrentLevel <maxLevel)
            {
                return BasePrice * (CurrentLevel + 1);
            }
            else
            {
                return BasePrice * maxLevel;
            }
        }
    }
    public string SkillDetail
    {
        get
        {
            // m_skillDetail is a format string; level 3 with 1.5 per level fills {0} with "4.5". A
            // null template throws.
            return string.Format(m_skillDetail, (CurrentLevel * AddPercentPerLevel).ToString("F1"));
        }
        set
        {
            m_skillDetail = value;
        }
    }
}
