using System.Collections.Generic;

/// <summary>
/// 形象具体数据的类
/// </summary>
public class AvatarData : PkgDataBase
{
    /// <summary>
    /// 形象ID
    /// </summary>
    public int AvatarID;

    /// <summary>
    /// 形象名
    /// </summary>
    public string Name;

    /// <summary>
    /// 模型名
    /// </summary>
    public string AvatarName;

    /// <summary>
    /// 形象的详细介绍
    /// </summary>
    public string AvatarDetail;

    /// <summary>
    /// 花的类型
    /// </summary>
    public int AvatarPayType;

    /// <summary>
    /// 形象改变需要花掉的代价
    /// </summary>
    public int AvatarPrice;

    /// <summary>
    /// 解锁需要的等级
    /// </summary>
    public int NeedLevel;

    /// <summary>
    /// 是否拥有
    /// </summary>
    public bool IsOwn;

    /// <summary>
    /// 是否正在使用该形象
    /// </summary>
    public bool IsUsing;

    /// <summary>
    /// Score bonus copied onto the player-owned record.
    /// </summary>
    public float ScoreAdd;

    /// <summary>
    /// 技能描述字符串
    /// </summary>
    public List<string> SkilDetails;

    /// <summary>
    /// 天赋技能
    /// </summary>
    public List<AbilitySkillData> Skills;
    
    public int AvatarPrice_RMB;

    
}
