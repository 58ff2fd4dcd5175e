/*
 * A platform with one model for each background theme, which may also move back and forth.
 * OnEnable and the EventChangeTheme handler show the model for ThemeManager's current layer.
 * SetPos places the platform and turns the PlatformModel offsets into start and end points.
 * FixedUpdate moves it between those points, taking MoveTime seconds for each way. Start picks a
 * random phase and registers the theme handler.
 */
using UnityEngine;

public class PlatformView : PhyItemView
{
	public GameObject GroundMod;
	public GameObject IslandMod;
	public GameObject BlockMod;

	PlatformModel m_platformModel;
	Vector3 m_startPoint; 
	Vector3 m_endPoint;
	/// <summary>
	/// The random phase adds up to one second to the motion clock, so platforms with the same
	/// MoveTime do not all move in step.
	/// </summary>
	float m_randomFloat;
	
	protected virtual void OnEnable ()
	{
		// ThemeManager may not exist yet on an early enable. In that case nothing is shown until a
		// theme-change event arrives.
		if (ThemeManager.Instance != null) {
			ShowTheme (ThemeManager.Instance.CrtBGLayer);
		}
	}

	void Start ()
	{
		m_randomFloat = Random.Range (0f, 1f);
		RegistEventHandler ();
	}

	void ShowTheme (BGLayer layer)
	{
		HideAll ();
		// The layer is read from ThemeManager. A layer that matches none of the three cases leaves
		// every model hidden.
		if (ThemeManager.Instance.CrtBGLayer == BGLayer.BG_Ground) {
			if (GroundMod) {
				GroundMod.SetActive (true);
			}
		} else if (ThemeManager.Instance.CrtBGLayer == BGLayer.BG_Block) {
			if (BlockMod) {
				BlockMod.SetActive (true);
			}
		} else if (ThemeManager.Instance.CrtBGLayer == BGLayer.BG_Island) {
			if (IslandMod) {
				IslandMod.SetActive (true);
			}
		}
	}

	protected void HideAll ()
	{
		if (GroundMod) {
			GroundMod.SetActive (false);
		}
		if (BlockMod) {
			BlockMod.SetActive (false);
		}
		if (IslandMod) {
			IslandMod.SetActive (false);
		}
	}

	
	protected virtual void FixedUpdate ()
	{
		// A MoveTime of 0 means the platform does not move, and this check also avoids dividing by
		// zero.
		if (m_platformModel != null && m_platformModel.MoveTime != 0) {
			// This makes a triangle wave from 1 down to 0 and back, with a period of 2×MoveTime.
			// For example, with MoveTime 2, a clock of 5 gives 5 % 4 = 1, and |1 − 2| / 2 = 0.5,
			// which is halfway. A clock of 4 gives 1, which is the end point.
			float factor = Mathf.Abs ((Time.time + m_randomFloat) % (m_platformModel.MoveTime * 2) - m_platformModel.MoveTime) / m_platformModel.MoveTime;
			MyTransform.localPosition = Vector3.Lerp (m_startPoint, m_endPoint, factor);
		}
	}

	public override void SetPos (Vector3 pos)
	{
		base.SetPos (pos);

		// InitModel must have run first with a PlatformModel, or this cast throws.
		m_platformModel = (PlatformModel)this.m_phyItemModel;

		// StartPoint and EndPoint are offsets from the placed position.
		m_startPoint = pos + m_platformModel.StartPoint;
		m_endPoint = pos + m_platformModel.EndPoint;
	}
	
	#region EventHadler region
	void EventChangeThemeHandle (NotifyArgs e)
	{
		ShowTheme (ThemeManager.Instance.CrtBGLayer);
	}
	#endregion

	#region Event Register region	
	protected void RegistEventHandler ()
	{
		AddEventHandler (NotifyEventTypes.EventChangeTheme.ToString (), 
			new NotifyManager.StandardDelegate(EventChangeThemeHandle));
	}
	#endregion

}
