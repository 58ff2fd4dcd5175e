/*
 * Grants the Magnet state, from a Magnet item or from boost 2001003, for a time with MyItemTime
 * added. It announces item get, warn and lose through the base class. Gaining removes AntiMagnet.
 * Fever entry or a theme change cuts the effect off at once.
 */
using UnityEngine;

public class TimelyMagnetAbility : TimelyAbility
{
    public TimelyMagnetAbility()
    {

    }

    private void EventHitItemHandle(NotifyArgs e)
    {
        //获得道具
        ItemArgs args = e as ItemArgs;
        ItemModel itemModel = args.TargetView.ItemModel;
        if (itemModel.Type == ItemTypes.Magnet)
        {
            Gain(itemModel.Duration + m_meldaraModel.MyItemTime);
        }
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        //操作道具
        BoostArgs args = e as BoostArgs;
        if (args.BoostID == 2001003)
        {
            // The boost adds MyItemTime twice. With a configured Duration of 10 and MyItemTime 2,
            // it lasts 14 seconds, against 12 for a picked-up magnet with the same Duration.
            Gain(ConfigManager.Instance.GetItemByID(2001003).Duration + m_meldaraModel.MyItemTime +
                m_meldaraModel.MyItemTime);
        }
    }

    private void MagnetHideHandle(NotifyArgs e)
    {
        // Stopping the clock first keeps Timing from calling Lose a second time.
        m_isTiming = false;
        Lose();
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        SetWarning(ItemTypes.Magnet);
        m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.AntiMagnet);
        m_meldaraModel.AddAdditonState(MeldaraAdditionState.Magnet);
    }

    protected override void Lose()
    {
        base.Lose();
        m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.Magnet);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), MagnetHideHandle);
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), MagnetHideHandle);
    }
}
