/// <summary>
/// Item and physical-object kinds; every enum here numbers its members from 1, so a value of 0
/// matches no member. MyItemLetterType puts A to Z at their alphabet positions, so 'A' + (value -
/// 1) gives the letter, e.g. 3 gives C.
/// </summary>
public enum MyItemLetterType
{
    A = 1,
    B = 2,
    C = 3,
    D = 4,
    E = 5,
    F = 6,
    G = 7,
    H = 8,
    I = 9,
    J = 10,
    K = 11,
    L = 12,
    M = 13,
    N = 14,
    O = 15,
    P = 16,
    Q = 17,
    R = 18,
    S = 19,
    T = 20,
    U = 21,
    V = 22,
    W = 23,
    X = 24,
    Y = 25,
    Z = 26,
    /// <summary>
    /// Follows Z at 27, outside the letter range 1 to 26, so letter arithmetic has to leave it out.
    /// </summary>
    Bouns = 27,
}
public enum MyItemNormalItemType
{
    MushRoom = 1,
    LeopardCat = 2,
    Leaf = 3,
    Banana = 4,
    DragonFlay = 5,
}
public enum MyItemScoreType
{
    /// <summary>
    /// The values are ranks, not the points in the names: Score25 is 3 and Score100 is 6.
    /// </summary>
    Score5 = 1,
    Score10 = 2,
    Score25 = 3,
    Score35 = 4,
    Score50 = 5,
    Score100 = 6,
}
public enum MyItemType
{
    EffectItem = 1,
    Letter = 2,
    Score = 3,
    Coin = 4,
    Exp = 5,
    NormalItem = 6,
    CoinGroup = 7,
    Guider = 8
}
public enum MyPhysicalItemEmitterType
{
    CloudsUp = 1,
    CloudsTheUpperLeft = 2,
    CloudsTheUpperRight = 3,
    CloudsRight = 4,
    CloudsLeft = 5,
    CloudsDown = 6,
    CloudsTheDownRight = 7,
    CloudsTheDownLeft = 8,
}
public enum MyPhysicalItemGuider
{
    Click = 1,
    TiltLeft = 2,
    TiltRight = 3,
    Clear = 4,
}
public enum MyPhysicalItemHorizontalWindType
{
    LeftCrossWind = 1,
    RightCrossWind = 2,
    HorizontalWind3 = 3,
}
public enum MyPhysicalItemLongitudinalWindType
{
    LongitudinalWind = 1,
    LongitudinalWind2 = 2,
    LongitudinalWind3 = 3,

}
public enum MyPhysicalItemNormalPlateFormType
{
    BuKePoSui1Ge = 1,
    BuKePoSui2Ge = 2,
    BuKePoSui3Ge = 3,
    /// <summary>
    /// Values are positions, not the digit in the name: BuKePoSui5Ge is 4 and KePoSui5Ge is 8.
    /// </summary>
    BuKePoSui5Ge = 4,
    KePoSui1Ge = 5,
    KePoSui2Ge = 6,
    KePoSui3Ge = 7,
    KePoSui5Ge = 8,
}
public enum MyPhysicalItemObstacleType
{
    Obstacle1 = 1,
    Obstacle2 = 2,
    Obstacle3 = 3,
}

public enum MyPhysicalItemRotatingPlateFormType
{
    Seesaw2Ge = 1,
    Seesaw3Ge = 2,
    RotatingPlateForm3 = 3,

}
public enum MyPhysicalItemTanPianType
{
    TanPianBuKePoSui1Ge = 1,
    TanPianBuKePoSui2Ge = 2,
    TanPianBuKePoSui3Ge = 3,
    TanPianBuKePoSui5Ge = 4,
    TanPianKePoSui1Ge = 5,
    TanPianKePoSui2Ge = 6,
    TanPianKePoSui3Ge = 7,
    TanPianKePoSui5Ge = 8,
    /// <summary>
    /// From 9 to 13 the order no longer follows the block above: the 3Ge member comes before 2Ge,
    /// and TanPianBuKePoSuiYiDong1Ge is last at 13.
    /// </summary>
    TanPianBuKePoSuiYiDong3Ge = 9,
    TanPianBuKePoSuiYiDong2Ge = 10,
    TanPianKePoSuiYiDong1Ge = 11,
    TanPianKePoSuiYiDong2Ge = 12,
    TanPianBuKePoSuiYiDong1Ge = 13,
    TanPian14 = 14,
    TanPian15 = 15,
    TanPian16 = 16,
    TanPian17 = 17,
    TanPian18 = 18,
    TanPian19 = 19,
    TanPian20 = 20,
    TanPian21 = 21,
    TanPian22 = 22,
    TanPian23 = 23,
    TanPian24 = 24,
}
/// <summary>
/// Guider is 9 here but 8 in MyItemType; the same name does not mean the same value across these
/// enums.
/// </summary>
public enum MyPhysicalItemType
{
    PlatformNormal = 1,
    PlatformRotating = 2,
    Obstacle = 3,
    Emitter = 4,
    LongitudinalWind = 5,
    HorizontalWind = 6,
    TanPian = 7,
    BreakableLine = 8,
    Guider = 9,
}
