/*
 * Base for effects that last a set number of seconds. A subclass calls Gain with a duration to
 * start the clock, and Timing advances it each frame with scaled time; when the time runs out,
 * Timing stops the clock and calls Lose. A subclass that also calls SetWarning raises an item-get
 * event at the start. It raises an item-warn event once in the last three seconds, and the base
 * Lose raises item-lose. All three events carry the item type that SetWarning stored.
 */
using UnityEngine;

public abstract class TimelyAbility : Ability
{
    protected float m_timeCurent = 0;
    protected float m_timeTotal;
    protected bool m_isTiming = false;
    protected MeldaraModel m_meldaraModel;

    /// <summary>
    /// Set by SetWarning and cleared by GoneLose or ResetTime, so the warn event fires at most once
    /// for each SetWarning.
    /// </summary>
    private bool m_isWarning = false;//是否提示剩余时间快消失
    private ItemTypes m_itemType;

    protected TimelyAbility()
    {
    }

    public virtual void Init(MeldaraModel meldaraModel)
    {
        m_meldaraModel = meldaraModel;
        ResetTime();
    }

    public void ResetTime()
    {
        m_isTiming = false;
        m_isWarning = false;
    }

    protected virtual void Gain(float time)
    {
        m_timeTotal = time;
        m_timeCurent = 0;
        m_isTiming = true;
    }

    protected virtual void SetWarning(ItemTypes itemType)
    {
        m_isWarning = true;
        m_itemType = itemType;
        RaiseEvent(NotifyEventTypes.EventItemGet.ToString(), new ItemGetWarnLoseArgs()
        {
            Type = m_itemType
        });
    }

    /// <summary>
    /// 效果快消失前转变的状态
    /// </summary>
    protected virtual void GoneLose()
    {
        m_isWarning = false;
        RaiseEvent(NotifyEventTypes.EventItemWarn.ToString(), new ItemGetWarnLoseArgs()
        {
            Type = m_itemType
        });
    }

    protected virtual void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs()
        {
            Type = m_itemType
        });
    }

    public virtual void Timing()
    {
        if (m_isTiming)
        {
            m_timeCurent += Time.deltaTime;
            // Example: with m_timeTotal 10, the warning fires on the first frame at or past 7
            // seconds. With a total under 3 it fires on the first frame. A long frame can run
            // GoneLose and Lose in the same call.
            if (m_timeCurent >= (m_timeTotal - 3) && m_isWarning)
            {
                GoneLose();
            }
            if (m_timeCurent >= m_timeTotal)
            {
                m_isTiming = false;
                Lose();
            }
        }
    }
}
