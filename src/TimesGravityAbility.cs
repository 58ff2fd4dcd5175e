/// <summary>
/// Gives SuperGravity in place of LittleGravity for a number of drops. An IronBall item sets the
/// count to its Duration, boost 2001005 sets it to 10, and each EventDropBegin uses one. Fever
/// entry or theme preparation removes the state but keeps the count. Fever exit or a finished theme
/// change restores the state with the count that is left.
/// </summary>
public class TimesGravityAbility : TimesAbility
{
    public TimesGravityAbility()
    {

    }

    private void EventHitItemHandle(NotifyArgs e)
    {
        //获得道具

        ItemArgs args = e as ItemArgs;
        ItemModel itemModel = args.TargetView.ItemModel;
        if (itemModel.Type == ItemTypes.IronBall)
        {
            // Here the item's Duration serves as a count of drops, not seconds.
            Gain(itemModel.Duration);
        }
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        //操作道具
        BoostArgs args = e as BoostArgs;
        if (args.BoostID == 2001005)
        {
            Gain(10);
        }
    }

    private void DropBeginHandle(NotifyArgs e)
    {
        // Example: from a count of 3, the third drop brings it to 0 and removes SuperGravity.
        // Drops are counted even while the effect is hidden.
        MinusTimes();
    }

    private void ItemHideHandle(NotifyArgs e)
    {
        Lose();
    }

    /// <summary>
    /// Brings the effect back with the remaining count. With a count of 0 the state is not set again.
    /// </summary>
    private void ItemReshowHandle(NotifyArgs e)
    {
        if (m_times > 0)
            Gain(m_times);
    }

    protected override void Gain(int times)
    {
        // LittleGravity is removed first so the two gravity states are not held together;
        // TimelyParachuteAbility does the reverse.
        m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.LittleGravity);
        m_meldaraModel.AddAdditonState(MeldaraAdditionState.SuperGravity);
        base.Gain(times);
    }

    protected override void Lose()
    {
        m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.SuperGravity);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.EventDropBegin.ToString(), DropBeginHandle);
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), ItemHideHandle);
        AddEventHandler(NotifyEventTypes.EventPrepareTheme.ToString(), ItemHideHandle);
        AddEventHandler(NotifyEventTypes.EventFeverOut.ToString(), ItemReshowHandle);
        AddEventHandler(NotifyEventTypes.EventChangeThemeOK.ToString(), ItemReshowHandle);
    }
}
