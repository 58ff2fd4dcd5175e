/*
 * Physical item model for a breakable line. After the shared setup it takes either a plain level
 * value or a friend's best level and icon name, then marks the line as normal, the player's own or
 * a friend's.
 */
using UnityEngine;

public class BreakableLineModel : PhyItemModel
{
    private BreakTypes m_brkType;
    private int m_value;
    private string m_iconName;

    public BreakableLineModel()
    {
    }

    public BreakTypes BrkType
    {
        get { return m_brkType; }
    }

    public int Value
    {
        get { return m_value; }
    }

    public string IconName
    {
        get { return m_iconName; }
    }

    public override void InitData(PhysicalItemData data)
    {
        base.InitData(data);
        BreakableLineData brkLineData = data as BreakableLineData;
        // Without friend data the line is a plain level marker whose value comes straight from the
        // data.
        if (brkLineData.FrdData == null)
        {
            m_value = brkLineData.Value;
            m_brkType = BreakTypes.BreakNormalLine;
        }
        else
        {
            m_value = brkLineData.FrdData.BestLevel;
            m_iconName = brkLineData.FrdData.SNSID;
            if (brkLineData.FrdData.FriendID == PlayerSetting.GameID)
            {
                m_brkType = BreakTypes.BreakOwnLine;
            }
            else
            {
                m_brkType = BreakTypes.BreakFrdLine;
            }
        }
        m_type = PhyItemTypes.Other;
    }
}
