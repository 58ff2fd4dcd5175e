/*
 * Super jump ability driven by game events. A super shoe pickup or boost 2001002 calls Gain with
 * its duration plus the player's extra item time, and each high jump calls MinusTimes. Fever entry
 * and theme preparation remove the state while m_times is kept. Reshow re-adds the state directly
 * without Gain, so it raises no get event.
 */
using UnityEngine;
using System.Timers;

public class TimesSuperJumpAbility : TimesAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs itemArgs = e as ItemArgs;
        ItemView itemView = itemArgs.TargetView;
        ItemModel itemModel = itemView.ItemModel;
        if (itemModel.Type == ItemTypes.SuperShoe)
        {
            // A shoe with duration 3 and extra item time 2 calls Gain(5), which passes 6 to the
            // base.
            Gain(itemModel.Duration+m_meldaraModel.MyItemTime);
        }
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        BoostArgs boostArgs = e as BoostArgs;
        if (boostArgs.BoostID == 2001002)
        {
            // The boost duration is read from the config for the same ID the test checks.
            Gain(ConfigManager.Instance.GetItemByID(2001002).Duration + m_meldaraModel.MyItemTime);
        }
    }

    private void EventUseHighJumpHandle(NotifyArgs e)
    {
        MinusTimes();
    }

    private void ItemHideHandle(NotifyArgs e)
    {
        Lose();
    }
    private void ItemReshowHandle(NotifyArgs e)
    {
        if (m_times > 0)
        {
            m_meldaraModel.AddAdditonState(MeldaraAdditionState.SuperJump);
        }
    }
    protected override void MinusTimes()
    {
        base.MinusTimes();
        // Raises the lose event when exactly one remains after the base MinusTimes, not when it
        // reaches zero.
        if (m_times == 1)
        {
            RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs { Type = ItemTypes.SuperShoe });
        }
    }

    protected override void Gain(int time)
    {
        m_meldaraModel.AddAdditonState(MeldaraAdditionState.SuperJump);
        RaiseEvent(NotifyEventTypes.EventItemGet.ToString(), new ItemGetWarnLoseArgs { Type = ItemTypes.SuperShoe });
        // The +1 applies only to new gains; reshow restores the state without changing the
        // remaining jumps.
        base.Gain(time+1);
    }
    protected override void Lose()
    {
        // Only the state is removed; no lose event is raised here and m_times is left as is.
        m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.SuperJump);
    }
    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
        AddEventHandler(NotifyEventTypes.EventUseHighJump.ToString(), EventUseHighJumpHandle);
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), ItemHideHandle);
        AddEventHandler(NotifyEventTypes.EventPrepareTheme.ToString(), ItemHideHandle);
        AddEventHandler(NotifyEventTypes.EventFeverOut.ToString(), ItemReshowHandle);
        AddEventHandler(NotifyEventTypes.EventChangeThemeOK.ToString(), ItemReshowHandle);
    }
}
