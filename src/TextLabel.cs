/*
 * Shows an integer as a row of digit objects centred on this label. NumObjs holds one template per
 * digit, at the index of that digit. SetText hides the templates and destroys the clones from the
 * last call. It then places each digit side by side by x scale and moves the label left by half
 * the row width plus m_offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextLabel : MonoBehaviour
{
	public enum EffectTypes
	{
		Clear = 0,
		Coin = 1,
		Score = 2
	}

	public GameObject[] NumObjs;
	public float TexturesOffset;

	List <GameObject> m_textList;
	Vector3 m_textPos;
	/// <summary>
	/// A fixed shift that is added after the row is centred.
	/// </summary>
	float m_offset = -2.5f;

	[ContextMenu("Test100")]
	void Test100 ()
	{
		SetText (100);
	}
	
	[ContextMenu("Test10")]
	void Test10 ()
	{
		SetText (10);
	}
	
	public void SetText (int text)
	{
		m_textPos = new Vector3 (TexturesOffset, 0, 0);

		CommonTools.ApplyAllItem <GameObject> (NumObjs, item => {
			item.SetActive (false);
		});

		if (m_textList == null) {
			m_textList = new List<GameObject>();
		} else {

			CommonTools.ApplyAllItem <GameObject> (m_textList, item => {
				Destroy (item);
			});

			m_textList.Clear ();
		}
		
		// Each character is parsed as a digit, so a negative number fails at the '-' character.
		char[] c = text.ToString ().ToCharArray ();

		CommonTools.ApplyAllItem <char> (c, item => {
			GameObject g;
			int t = System.Convert.ToInt32 (item.ToString ());
			// The first time a digit appears it uses its template. A repeat of that digit, whose
			// template is already active, uses a clone. Only the clones are tracked so they can be
			// destroyed.
			if (NumObjs [t].activeSelf) {
				g = Instantiate (NumObjs [t]) as GameObject;
				m_textList.Add (g);
			} else {
				g = NumObjs [t];
				g.SetActive (true);
			}
			// Adding half the width before and half after centres each digit in its slot. For
			// example, "100" with widths of 1 and TexturesOffset 0 puts digits at 0.5, 1.5 and
			// 2.5, ending at x = 3.
			m_textPos.x += g.transform.localScale.x * 0.5f;
			
			g.transform.parent = transform;
			g.transform.localPosition = m_textPos;
			m_textPos.x += g.transform.localScale.x * 0.5f;
		});
		
		// For "100", this gives x = −3 × 0.5 − 2.5 = −4. The width includes TexturesOffset,
		// because m_textPos started there.
		transform.localPosition = new Vector3 (-m_textPos.x * 0.5f + m_offset, 0, -2f);
	}
	
}
