/// <summary>
/// Watches item hits for a Guide item whose Value, read as GuideTypes, is Exit. Such a hit stops
/// the character in the PrepareFeverTime state for 1.5 seconds, after which GuideOver is raised.
/// Other items and other guide types are ignored.
/// </summary>
public class TimelyExitGuideAbility : TimelyAbility
{
    public TimelyExitGuideAbility()
    {
    }

    private void EventHitItemHandle(NotifyArgs e)
    {
        //获得道具

        ItemArgs args = e as ItemArgs;
        if (args.TargetView.ItemModel.Type == ItemTypes.Guide)
        {
            GuideTypes type = (GuideTypes)args.TargetView.ItemModel.Value;
            if (type == GuideTypes.Exit)
            {
                Gain(1.5f);
            }
        }

    }

    protected override void Gain(float time)
    {
        base.Gain(time);

        m_meldaraModel.IsMoving = false;
        m_meldaraModel.State = MeldaraStates.PrepareFeverTime;

    }

    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.GuideOver.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
    }
}
