/*
 * Shows the daily login reward row: SetData sets each item's state from the day number, and
 * OnGetButton claims today's reward.
 */
using UnityEngine;

public class DaylyFeverView : MonoBehaviour
{
    public DaylyItemView[] m_daylyItemList;

    private int m_currentDayly;

    private Transform daylyItemGroupTransform;

    private Vector3[] m_itemPosConfig;

    private bool hasClick;//true时不允许点击
    #region 函数

    public void SetData(int dayly)
    {
        m_currentDayly = dayly;
        for (int i = 0; i < m_daylyItemList.Length; i++)
        {
            DaylyItemView daylyItem = m_daylyItemList[i];
            // Days start at 1, so dayly 3 marks items 0 and 1 claimed, item 2 claimable and the
            // rest locked.
            if (i < dayly - 1)
            {
                daylyItem.SetHasGot();
            }
            else if (i == dayly - 1)
            {
                daylyItem.SetEnableGet();
            }
            else
            {
                daylyItem.SetDisableGet();
            }
        }
    }

    private void OnGetButton()
    {
        // Days 1 to 7 need seven items in the list; hasClick stops repeat taps from sending a
        // second request.
        if (m_currentDayly >= 1 && m_currentDayly <= 7 && !hasClick)
        {
            hasClick = true;
            DaylyItemView currentItem = m_daylyItemList[m_currentDayly - 1];
            currentItem.SetHasGot();
            ObjectManager.MyPkgModel.RqtGetLoginPrize();
        }
    }
    #endregion
}
