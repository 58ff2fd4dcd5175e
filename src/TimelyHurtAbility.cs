/// <summary>
/// Applies obstacle damage. A hit by an obstacle, with no invincibility or hurt state active, uses
/// the shield if there is one and otherwise takes a life. At zero lives it raises EventSeeDeath. At
/// one life it slows time to 1% for one real second, then restores the Normal type and raises
/// EventGetHurt.
/// </summary>
public class TimelyHurtAbility : TimelyAbility
{
    public TimelyHurtAbility()
    {

    }

    private void EventHitPhyItemHandle(NotifyArgs e)
    {
        PhyItemArgs args = e as PhyItemArgs;
        if (args.TargetView.PhyItemModel.Type == PhyItemTypes.Obstacle)
        {
            // This relies on the numeric order of MeldaraStates: only states numbered below
            // EnterFever4 take damage.
            if ((int)m_meldaraModel.State < (int)MeldaraStates.EnterFever4
                && m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.InvincibleFever | MeldaraAdditionState.GetHurt) == false)
            {
                if (m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.WithShield))
                {
                    RaiseEvent(NotifyEventTypes.EventUseShiled.ToString(), null);
                }
                else
                {
                    m_meldaraModel.Life--;

                    Gain(1);
                }
            }
        }
    }

    /// <summary>
    /// Overridden to use real time, because at a timeScale of 0.01 the scaled deltaTime would
    /// stretch one second to about a hundred real seconds. Here m_timeCurent holds the start time,
    /// not the elapsed time.
    /// </summary>
    public override void Timing()
    {
        if (m_isTiming && (UnityEngine.Time.realtimeSinceStartup - m_timeCurent >= m_timeTotal))
        {
            m_isTiming = false;
            Lose();
        }
    }

    protected override void Gain(float time)
    {
        // With two or more lives left, neither branch runs, so no clock starts.
        if (m_meldaraModel.Life <= 0)
        {
            RaiseEvent(NotifyEventTypes.EventSeeDeath.ToString(), null);
        }
        if (m_meldaraModel.Life == 1)
        {
            m_meldaraModel.AddAdditonState(MeldaraAdditionState.GetHurt);
            m_timeTotal = time;
            m_timeCurent = UnityEngine.Time.realtimeSinceStartup;
            m_isTiming = true;
            UnityEngine.Time.timeScale = 0.01f;
        }
    }

    protected override void Lose()
    {
        m_meldaraModel.Type = MeldaraTypes.Normal;
        m_meldaraModel.RemoveAdditionState(MeldaraAdditionState.GetHurt);
        RaiseEvent(NotifyEventTypes.EventGetHurt.ToString(), null);
        // A timeScale of 0 set elsewhere, such as by a paid rescue, is kept; any other value goes
        // back to 1.
        if (UnityEngine.Time.timeScale != 0)
        {
            UnityEngine.Time.timeScale = 1;
        }
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitPhyItem.ToString(), EventHitPhyItemHandle);
    }
}
