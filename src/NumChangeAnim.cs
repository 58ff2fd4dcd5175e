/*
 * Shows a signed change such as +30, then rolls the displayed number from the old total up or down
 * to the new one.
 */
using UnityEngine;

public class NumChangeAnim : MonoBehaviour {

	public UILabel AddCount;
	public UILabel CrtCount;

	private int m_numStart;
	private int m_numEnd;
	private bool m_isAnim = false;

	void OnEnable()
	{
		// Replays an animation cut short by deactivation, since m_isAnim stays true until AnimEnd
		// runs.
		if(m_isAnim)
		{
			AnimPlay();
		}
	}

	public void ChangeCount(int numEnd, int countChange)
	{
		string strChange;
		if(countChange > 0)
		{
			strChange = "+" + countChange.ToString();
		}else{
			strChange = countChange.ToString();
		}
		AddCount.text = strChange;
		// The start value is the total before the change, so ChangeCount(150, 30) rolls from 120
		// to 150. A negative change keeps the minus sign that ToString gives it.
		m_numStart = numEnd - countChange;
		m_numEnd = numEnd;

		AnimPlay();
	}

	private void AnimPlay()
	{
		m_isAnim = true;
		CrtCount.gameObject.SetActive(false);
		animation.Play();
	}

	void AnimEnd()
	{
		if(m_isAnim)
		{
			m_isAnim = false;
			CrtCount.gameObject.SetActive(true);
			NumRoll.Roll(CrtCount, m_numStart, m_numEnd, 1f);
		}
	}
}
