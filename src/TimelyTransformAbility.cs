/*
 * Boost IDs 2006001 to 2006005 each turn the character into one type for ten seconds; afterwards
 * the type is restored by parsing InitAvatarName. A new transform while the clock runs switches
 * the type and restarts the ten seconds. Other boost IDs are ignored.
 */
using System;
using Dictionary = System.Collections.Hashtable;

using UnityEngine;
using System.Collections;


public class TimelyTransformAbility : TimelyAbility
{
    public TimelyTransformAbility()
    {
    }

    /// <summary>
    /// Adds nothing to the base: it stores the model and stops the clock.
    /// </summary>
    public override void Init(MeldaraModel meldaraModel)
    {
        base.Init(meldaraModel);
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        //操作道具
        BoostArgs args = e as BoostArgs;

        switch (args.BoostID)
        {
            case 2006001:
                m_meldaraModel.Type = MeldaraTypes.Ninja;
                Gain(10);
                break;
            case 2006002:
                m_meldaraModel.Type = MeldaraTypes.Paratrooper;
                Gain(10);
                break;
            case 2006003:
                m_meldaraModel.Type = MeldaraTypes.RocketMan;
                Gain(10);
                break;
            // Magician is the type TimelyTripleJumpAbility requires, and it also selects the
            // female dying sound in TimelyDyingAbility.
            case 2006004:
                m_meldaraModel.Type = MeldaraTypes.Magician;
                Gain(10);
                break;
            case 2006005:
                m_meldaraModel.Type = MeldaraTypes.DeathWarrior;
                Gain(10);
                break;
            
        }

    }

    /// <summary>
    /// Restores the type from InitAvatarName, which must match a MeldaraTypes name or Enum.Parse
    /// throws.
    /// </summary>
    protected override void Lose()
    {
        m_meldaraModel.Type = (MeldaraTypes)Enum.Parse(typeof(MeldaraTypes), m_meldaraModel.InitAvatarName);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
    }
}
