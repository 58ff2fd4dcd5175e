/*
 * Gives a rocket rush from a Rocket item or boost 2001006. The rush sets the Rush state with
 * upward speed 200, gravity 0 and the rocket sound, and lasts Duration plus MyItemTime with item
 * warnings. A pickup first raises EventEndRescue so that a rescue flight in progress ends. When
 * the time runs out, the rush ends only if the state is still Rush, and the sound stops in every
 * case.
 */
using UnityEngine;

public class TimelyRushAbility : TimelyAbility
{
    public TimelyRushAbility()
    {

    }

    private void EventHitItemHandle(NotifyArgs e)
    {
        //get item
        ItemArgs args = e as ItemArgs;
        ItemModel itemModel = args.TargetView.ItemModel;
        // A pickup counts only while the state number is below 100 and the character is not dying;
        // the boost path has no such check.
        if (itemModel.Type == ItemTypes.Rocket && (int)m_meldaraModel.State < 100 && m_meldaraModel.State != MeldaraStates.Dying)
        {
            RaiseEvent(NotifyEventTypes.EventEndRescue.ToString(), null);
            Gain(itemModel.Duration + m_meldaraModel.MyItemTime);
        }
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        //操作道具
        BoostArgs args = e as BoostArgs;
        if (args.BoostID == 2001006)
        {
            // TimelyRescueAbility also handles boost 2001006 and ends a rescue in progress.
            float time = ConfigManager.Instance.GetItemByID(2001006).Duration + m_meldaraModel.MyItemTime;
            Gain(time);
        }
    }

    private void ItemLoseHandle(NotifyArgs e)
    {
        // On a theme change or fever entry, only the lose event goes out. The clock keeps running,
        // and Lose still runs when the time is up.
        RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs()
        {
            Type = ItemTypes.Rocket
        });
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        base.SetWarning(ItemTypes.Rocket);
        m_meldaraModel.State = MeldaraStates.Rush;
        m_meldaraModel.MovingSpeed.y = 200;
        m_meldaraModel.Gravity = 0;
        AudioManager.Instance.Play(AudioTypes.Rocket);
    }

    protected override void Lose()
    {
        // If another state, such as fever, has taken over, it is left as it is and gravity is not
        // reset.
        if (m_meldaraModel.State == MeldaraStates.Rush)
        {
            m_meldaraModel.State = MeldaraStates.RushEnd;
            m_meldaraModel.Gravity = 500;
        }
        AudioManager.Instance.Stop(AudioTypes.Rocket);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), ItemLoseHandle);
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), ItemLoseHandle);
    }
}
