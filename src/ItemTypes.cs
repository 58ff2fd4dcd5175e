/// <summary>
/// Item kinds. The pickup members are item IDs (the config's 7-digit IDs: 2, a two-digit block,
/// then a three-digit number), so ModelFactory can switch on an ID and TransformAbility can cast a
/// boost ID. The category members (Letter to Guide) are the thousands-block of their IDs (id / 1000),
/// so they never equal an ID; None is 0, the empty selection slot.
/// </summary>
public enum ItemTypes
{
    None = 0,

    // Categories held in ItemModel.Type
    Letter = 2002,
    Score = 2003,
    Coin = 2004,
    Experience = 2005,
    Group = 2007,
    Guide = 2008,

    // Boosts, block 2001
    Shield = 2001001,
    SuperShoe = 2001002,
    Magnet = 2001003,
    AntiMagnet = 2001004,
    IronBall = 2001005,
    Rocket = 2001006,
    Parachute = 2001007,

    // Letters, block 2002
    Letter_B = 2002001,
    Letter_O = 2002002,
    Letter_N = 2002003,
    Letter_U = 2002004,
    Letter_S = 2002005,
    Bonus = 2002006,

    // Experience, block 2005
    Exp = 2005001,

    // Transforms, block 2006
    Ninja = 2006001,
    Paratrooper = 2006002,
    RocketMan = 2006003,
    Magician = 2006004,
    DeathWarrior = 2006005,

    // Guide boards, block 2008
    JumpBoardJump = 2008001,
    JumpBoardLaunch = 2008002,
    JumpBoardRide = 2008003,
    JumpBoardTired = 2008004,
    JumpBoardCry = 2008005,
    JumpBoardShy = 2008006,
    JumpBoardEyesShut = 2008007,
    JumpBoardWaiter = 2008008,
}
