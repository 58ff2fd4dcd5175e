/// <summary>
/// Base for effects that last a number of uses rather than seconds. Gain sets the count, and each
/// MinusTimes takes one off, calling Lose when the count reaches exactly zero. ResetTimes zeroes
/// the count without calling Lose.
/// </summary>
public abstract class TimesAbility : Ability
{
    protected int m_times;
    protected MeldaraModel m_meldaraModel;

    protected TimesAbility()
    {
    }

    public void Init(MeldaraModel meldaraModel)
    {
        m_meldaraModel = meldaraModel;
    }

    public void ResetTimes()
    {
        m_times = 0;
    }

    protected virtual void Gain(int times)
    {
        m_times = times;
    }

    protected virtual void MinusTimes()
    {
        m_times--;
        if (m_times == 0)
        {
            Lose();
        }
    }

    protected abstract void Lose();
}
