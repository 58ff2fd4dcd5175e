/*
 * Holds a set of guide objects and shows the ones whose object name equals a GuideTypes name.
 * Start sets the static instance and hides every guide through GuideTypes.None. MyOKButton raises
 * a restoration event and closes an active Pet or BONUS guide.
 */
using UnityEngine;

public class GuidesManager : View
{
	/// <summary>
	/// This is assigned in Start, so Instance stays null until the Start of this object has run.
	/// </summary>
	private static GuidesManager m_instance;

	public GameObject[] Guides;

	public static GuidesManager Instance {
		get {
			return m_instance;
		}
	}

	void Start ()
	{
		m_instance = this;
		ShowGuide (GuideTypes.None);
	}

	public void ShowGuide (GuideTypes guideType)
	{
		CommonTools.ApplyAllItem <GameObject> (Guides, item => {
			// Empty array slots are skipped. The match is an exact comparison of the object name
			// with the enum member name.
			if (item != null) {
				if (item.name == guideType.ToString ()) {
					item.SetActive (true);
				} else {
					item.SetActive (false);
				}
			}
		});
	}
	
	void MyOKButton ()
	{
		RaiseEvent(
			NotifyEventTypes.RestorationMovement.ToString (),
			null);

		// Only active Pet and BONUS guides are closed here. The Pet guide also raises an event
		// first.
		CommonTools.ApplyAllItem <GameObject> (Guides, item => {
			if (item.activeSelf) {
				if (item.name == GuideTypes.Pet.ToString ()) {
					RaiseEvent(
						NotifyEventTypes.EventMakepetVisiable.ToString (), 
						null);
					item.SetActive (false);
				} else if (item.name == GuideTypes.BONUS.ToString ()) {
					item.SetActive (false);
				}
			}
		});
	}
}
