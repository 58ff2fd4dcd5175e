/// <summary>
/// States of the character. Order matters: the moving states are below 100 (a rocket can be
/// picked up only there), and the theme and fever states start at 100. Theme changes start only
/// below PrepareTheme, obstacles hurt only below EnterFever4 and springs work only below
/// PrepareFeverTime. MeldaraView counts the climb and sees a fall to death only in the states up to
/// Stand; Struggle and Rescue, which start the player 210 below and fly it up, come after Stand.
/// </summary>
public enum MeldaraStates
{
    Walk = 1,
    Jump = 2,
    DJumpReady = 3,
    DJump = 4,
    TJumpReady = 5,
    TJump = 6,
    TJumpEnd = 7,
    Spring = 8,
    Drop = 9,
    Glide = 10,
    GlideEnd = 11,
    Parachute = 12,
    ParachuteEnd = 13,
    Rush = 14,
    RushEnd = 15,
    RescueEnd = 18,
    Dying = 19,
    Stand = 20,
    Struggle = 21,
    Rescue = 22,

    PrepareTheme = 100,
    ChangeTheme = 101,
    EnterFever4 = 102,      // start of the fever states: no hurt from here on
    PrepareFeverTime = 103,
    EnterFeverTime = 104,
    InFeverTime = 105,
    ExitFeverTime = 106,
    OutFeverTime = 107,
}
