/// <summary>渠道   
/// 
/// </summary>
public class Channel
{
    /// <summary>
    /// Each channel is a seven-digit numeric string. Service.WwwRequestAction sends Jufeng's value
    /// as the "channel" form field of every request.
    /// </summary>
    public static readonly string YouXin = "1000001";
    public static readonly string OuPeng = "1000002";
    public static readonly string YouYi = "1000003";
    public static readonly string TangGuo = "1000004";
    public static readonly string YouMi = "1000005";
    public static readonly string HTC = "1000006";
    public static readonly string Qh360 = "1000007";
    public static readonly string DingKai = "1000008";
    public static readonly string Guoling = "1000009";
    public static readonly string Jufeng = "1000010";

    /// <summary>
    /// Unlike the codes above, this value is not numeric.
    /// </summary>
    public static readonly string ixsalin = "examplegame";
}
