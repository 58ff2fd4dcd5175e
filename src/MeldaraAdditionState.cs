/// <summary>
/// Extra states of the character, combined as bit flags. Each CancelX is the complement of X,
/// which is how MeldaraModel reports the removal of X. Null and None are both "no flag": Null is
/// the reset value and None the "no change" case.
/// </summary>
public enum MeldaraAdditionState
{
    Null = 0,
    None = 0,
    Magnet = 1,
    AntiMagnet = 2,
    SuperGravity = 4,
    LittleGravity = 8,
    SuperJump = 16,
    WithShield = 32,
    GetHurt = 64,
    HurtAfter = 128,
    InvincibleFever = 256,

    CancelMagnet = ~Magnet,
    CancelAntiMagnet = ~AntiMagnet,
    CancelSuperGravity = ~SuperGravity,
    CancelLittleGravity = ~LittleGravity,
    CancelSuperJump = ~SuperJump,
    CancelShield = ~WithShield,
    CancelGetHurt = ~GetHurt,
    CancelHurtAfter = ~HurtAfter,
}
