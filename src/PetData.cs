/// <summary>
/// 宠物具体数据的类
/// </summary>
public class PetData : PkgDataBase
{
    /// <summary>
    /// 宠物的排序标识符
    /// </summary>
    public string SortName;

    /// <summary>
    /// 宠物ID
    /// </summary>
    public int PetID;

    /// <summary>
    /// 宠物的名称
    /// </summary>
    public string PetName;

    /// <summary>
    /// 宠物的详细介绍
    /// </summary>
    public string PetDetail;

    /// <summary>
    /// 宠物的品质
    /// </summary>
    public int Quality;

    /// <summary>
    /// 是否正在使用该宠物
    /// </summary>
    public bool IsUsing;

    /// <summary>
    /// 替换的模型名
    /// </summary>
    public string AvatarName;

    /// <summary>
    /// 宠物图片名
    /// </summary>
    public string IconName;

    /// <summary>
    /// 宠物等级
    /// </summary>
    public int PetLevel;

    public string[] consts;

    public string Remark;

	
	public int Interval;

    /// <summary>
    /// 获取额外增加的效果（百分比）
    /// </summary>
    public int ExtraAdd
    {
        get
        { 
            // Every call looks up the pet's configuration by PetID again, so level changes show at
            // once. The value is the base plus ExtraUpdate per level, scaled to a percent: 0.1 +
            // 0.05 × 2 = 0.2 gives 20.
            PetConfigData data=  ConfigManager.Instance.GetPetByID(this.PetID);            
             float value = (data.ExtraAdd+data.ExtraUpdate*this.PetLevel)*100;  
            return (int)value;
        }
    }

    /// <summary>
    /// 获取至少出现分身的数量
    /// </summary>
    public int CloneNum
    {
        get
        {
            PetConfigData data=  ConfigManager.Instance.GetPetByID(this.PetID);
            // The base plus per-level growth is cast to int, which drops the fraction: 1 + 0.5 × 3
            // = 2.5 gives 2.
            return (int)(data.CloneNum+data.CloneNumUpdate*this.PetLevel);
        }
    }
    /// <summary>
    /// 获取分身出现的时间百分比
    /// </summary>
    public float CloneTimePct
    {
        get
        {
            PetConfigData data=  ConfigManager.Instance.GetPetByID(this.PetID);
            // This is a fraction of fever time, not seconds; SkillDetail multiplies it by the
            // current fever time.
            return data.CloneTime+data.CloneTimeUpdate*this.PetLevel;
        }
    }
    public string SkillDetail
    {
        get
        {            
            // A clone count of zero means the skill is not available yet, so fixed text replaces
            // the count and duration.
            if (this.CloneNum == 0) {
                return "尚未解锁";
            }            
            // With 2 clones, a time fraction of 0.5 and fever time 8, this reports two clones
            // lasting 4 seconds; each property read repeats the configuration lookup.
            return "时空穿越时，出现"+CloneNum+"个分身，持续"+(CloneTimePct *  ObjectManager.MyMeldaraModel.MyFeverTime)+"秒";            
        }
    }
    /// <summary>
    /// 物品追加fever槽时间
    /// </summary>
    public float FeverAdd
    {
        get
        {
            PetConfigData data=  ConfigManager.Instance.GetPetByID(this.PetID);
            // Follows the same base-plus-per-level rule as CloneTimePct and returns a float
            // without rounding.
            return data.FeverAdd+data.FeverUpdate*this.PetLevel;
        }
    }
}
