/// <summary>
/// 宠物蛋具体数据的类
/// </summary>
public class PetEggData : PkgDataBase
{
    /// <summary>
    /// 宠物ID
    /// </summary>
    public int EggID;

    /// <summary>
    /// 宠物类型
    /// </summary>
    public EggType MyType;

    /// <summary>
    /// 宠物拥有的数量
    /// </summary>
    public int OwnedNum;

    /// <summary>
    /// 宠物的价格
    /// </summary>
    public int PetPrice;

    /// <summary>
    /// 宠物的名称
    /// </summary>
    public string PetName;

    /// <summary>
    /// 宠物的详细介绍
    /// </summary>
    public string PetDetail;

    /// <summary>
    /// 宠物花的货币类型
    /// </summary>
    public PriceType PriceType;

    /// <summary>
    /// 是否拥有
    /// </summary>
    public bool IsOwn;

    /// <summary>
    /// 是否正在使用该宠物
    /// </summary>
    public bool IsUsing;
    
    /// <summary>
    /// Price for the real-money purchase, next to PetPrice.
    /// </summary>
    public int PetPrice_RMB;

}
