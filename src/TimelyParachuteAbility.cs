/*
 * A Parachute pickup swaps SuperGravity for LittleGravity and starts a clock for the item's
 * Duration with item warnings. When the clock runs out, or at once on fever entry or a theme
 * change, LittleGravity is removed. Gain is not overridden: the pickup handler changes the states
 * itself and calls base.Gain.
 */
using UnityEngine;

public class TimelyParachuteAbility : TimelyAbility
{
    public TimelyParachuteAbility()
    {

    }

    private void EventHitItemHandle(NotifyArgs e)
    {
        //获得道具
        ItemArgs args = e as ItemArgs;
        ItemModel itemModel = args.TargetView.ItemModel;
        if (itemModel.Type == ItemTypes.Parachute)
        {
            m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.SuperGravity);
            m_meldaraModel.AddAdditonState(MeldaraAdditionState.LittleGravity);
            base.Gain(itemModel.Duration);
            SetWarning(ItemTypes.Parachute);
        }
    }

    private void ParachuteHideHandle(NotifyArgs e)
    {
        // Clearing m_isTiming keeps Timing from calling Lose again later.
        m_isTiming = false;
        Lose();
    }

    protected override void Lose()
    {
        m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.LittleGravity);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), ParachuteHideHandle);
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), ParachuteHideHandle);
    }
}
