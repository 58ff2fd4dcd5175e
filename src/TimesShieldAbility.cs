/*
 * Shield ability driven by game events. A shield pickup calls Gain with the item's duration and
 * boost 2001001 calls it with one. Shield use and dying call MinusTimes, and fever entry and theme
 * changes call Lose. Fever exit and theme change completion call Gain again with m_times when it
 * is above zero. Gain and Lose switch the WithShield state on the player model and raise the get
 * and lose events.
 */
using UnityEngine;
using System.Timers;

public class TimesShieldAbility : TimesAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs itemArgs = e as ItemArgs;

        ItemView itemView = itemArgs.TargetView;
        ItemModel itemModel = itemView.ItemModel;
        if (itemModel.Type == ItemTypes.Shield)
        {
            Gain(itemModel.Duration);
        }
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        BoostArgs boostArgs = e as BoostArgs;
        if (boostArgs.BoostID == 2001001)
        {
            // A boost grants exactly one, unlike a picked-up shield, which passes its configured
            // duration.
            Gain(1);
        }
    }
    
    private void EventUseShiledHandle(NotifyArgs e)
    {
        base.MinusTimes();
    }

    private void ItemLoseHandle(NotifyArgs e)
    {
        Lose();
    }
    private void ItemReshowHandle(NotifyArgs e)
    {
        if (m_times > 0)
        {
            // Regrants the remaining count, which restores the state and raises the get event
            // again.
            Gain(m_times);
        }
    }
    protected override void Gain(int time)
    {
        m_meldaraModel.AddAdditonState(MeldaraAdditionState.WithShield);
        RaiseEvent(NotifyEventTypes.EventItemGet.ToString(), new ItemGetWarnLoseArgs { Type = ItemTypes.Shield });
        base.Gain(time);
    }
    protected override void Lose()
    {
        // Unlike Gain, this does not call the base class, so only the state and the event change
        // here.
        m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.WithShield);
        RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs { Type = ItemTypes.Shield });
        
    }
    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
        AddEventHandler(NotifyEventTypes.EventUseShiled.ToString(), EventUseShiledHandle);

        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), ItemLoseHandle);
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), ItemLoseHandle);
        AddEventHandler(NotifyEventTypes.EventFeverOut.ToString(), ItemReshowHandle);
        AddEventHandler(NotifyEventTypes.EventChangeThemeOK.ToString(), ItemReshowHandle);
        AddEventHandler(NotifyEventTypes.EventDying.ToString(), EventUseShiledHandle);
    }
}
