/*
 * Shows an integer as a row of digit objects, without centring. ShowNum places the digits one
 * after another to the right, using a clone when a digit repeats. Hide destroys the clones and
 * turns the templates off. ShowNum does not clear an earlier number, so Hide has to run between
 * two calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextNum : MonoBehaviour
{
	public GameObject[] NumsObj;
	
	Vector3 m_textPos;
	List <GameObject> m_textList;
	 
	Transform my_Transform;
	
	void Start ()
	{
		// This is set in Start, so clones made by ShowNum before Start are parented to null.
		my_Transform = transform;
	}
	
	public void ShowNum (int num)
	{
		m_textPos = Vector3.zero;

		if (m_textList == null) {
			m_textList = new List<GameObject>();
		}
		
		char[] c = num.ToString ().ToCharArray ();

		CommonTools.ApplyAllItem <char> (c, item => {
			GameObject g;
			int t = System.Convert.ToInt32 (item.ToString ());
			if (NumsObj [t].activeSelf) {
				g = Instantiate (NumsObj [t]) as GameObject;
				g.transform.parent = my_Transform;
				// The template's local scale is copied again after parenting, so the clone matches
				// the template.
				g.transform.localScale = NumsObj [t].transform.localScale;
				m_textList.Add (g);
			} else {
				g = NumsObj [t];
				g.SetActive (true);
			}
			
			// The position is moved on before each digit is placed, by its z scale. For example,
			// digits with a z scale of 1 sit at 1, 2 and 3, not starting at 0.
			m_textPos.x += g.transform.localScale.z;
			g.transform.localPosition = m_textPos;
		});
	}
	
	public void Hide ()
	{
		if (m_textList == null) {
			m_textList = new List<GameObject>();
		} else {

			CommonTools.ApplyAllItem <GameObject> (m_textList, item => {
				Destroy (item);
			});

			m_textList.Clear ();
		}

		CommonTools.ApplyAllItem <GameObject> (NumsObj, item => {
			item.SetActive (false);
		});
	}
}
