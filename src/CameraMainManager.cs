/*
 * Drives the gameplay camera, which follows a target vertically with a lag and reacts to game
 * events. InitPos must run first: it stores the target, sets the normal offset, registers the
 * handlers and snaps the camera into place. Folloing then moves the camera toward target Y minus
 * the current offset, at a speed proportional to the gap. The event handlers change that offset
 * for fever, dying, rescue and theme changes, hiding the camera during transitions and snapping it
 * back when they end.
 */
using UnityEngine;

public class CameraMainManager : View
{
	private const int NormalOffset = -25;//普通摄像机序列跟随偏移值
	private const int FeverFirstOffset = -35;//进入Fever初始偏移值
	private const int FeverOffset = -60;//Fever序列偏移值
	
	/// <summary>
	/// Positive, so during dying the camera settles 100 units below the target instead of 25 above
	/// it.
	/// </summary>
	private const int DyingOffset = 100;
	
	private Transform m_myTrf;
	private Transform m_targetTrf;
	private Vector3 m_posTemp;
	private float m_targetOffset;
	private float m_offsetZ;
	
	private float m_distance;
	/// <summary>
	/// Follow gain: speed is the gap times K, so a larger K closes the gap faster.
	/// </summary>
	public float K;
	
	private float m_speed;
	// Use this for initialization
	
	public CameraMainManager()
    { }
	public void InitPos( Transform targetTrf )
	{		
		m_speed = 0;
		
		m_myTrf = transform;
		m_targetOffset = NormalOffset;
		
		RegistEventHandler();
		
		// Z distance grows with the screen's height-to-width ratio: 1920 × 1080 gives −100 × 1920
		// / 1080 ≈ −177.8.
		m_offsetZ = -100.0f * Screen.height / Screen.width;
		m_targetTrf = targetTrf;
		// Snaps straight to the rest position: target y 100 with offset −25 puts the camera at y
		// 125.
		m_myTrf.position = new Vector3( 0,targetTrf.position.y - m_targetOffset, m_offsetZ );
	}
	public void Folloing()
	{		
		// Gap to the rest position; it is zero when camera y equals target y minus the offset.
		m_distance = m_targetTrf.position.y - m_myTrf.position.y - m_targetOffset ;
		// Speed proportional to the gap makes the approach slow down as it closes: with K = 2 and
		// a 50-unit gap the camera moves 100 units per second.
		m_speed = m_distance * K;		
		m_posTemp = m_myTrf.position;
		// Only Y changes while following; X and Z keep whatever the last snap set.
		m_posTemp.y += m_speed * Time.deltaTime;
		m_myTrf.position = m_posTemp;
	}
	void EventFeverEnterHandle( NotifyArgs e )
	{		
		// Hidden during the fever entry; EventFeverIn brings it back.
		gameObject.SetActive( false );				
	}
	void EventFeverInHandle( NotifyArgs e )
	{	
		gameObject.SetActive( true );
		m_targetOffset = FeverOffset;
		// Snaps to 35 above the target while the rest position is now 60 above, so following then
		// eases the camera a further 25 up; Z here is the target's Z plus m_offsetZ.
		m_posTemp = m_targetTrf.position + new Vector3( 0, -FeverFirstOffset, m_offsetZ );
		// X is forced to 0 so the camera stays centred horizontally whatever the target's X.
		m_posTemp.x = 0;
		m_myTrf.position  = m_posTemp;
	}
	void EventFeverExitHandle( NotifyArgs e )
	{	
		gameObject.SetActive( false );						
	}
	void EventFeverOutHandle( NotifyArgs e )
	{
		gameObject.SetActive( true );
		m_targetOffset = NormalOffset;
		// Snaps directly to the normal rest position, 25 above the target, with no eased return.
		m_posTemp = m_targetTrf.position + new Vector3( 0, -m_targetOffset, m_offsetZ );
		m_posTemp.x = 0;
		m_myTrf.position = m_posTemp;
	}
	void EventDyingHandle( NotifyArgs e )
	{
		// Only the offset changes, so Folloing eases the camera down toward the new rest position
		// instead of snapping.
		m_targetOffset = DyingOffset;
	}
	void EventStruggleHandle( NotifyArgs e )
	{		
		m_targetOffset = NormalOffset;
	}
	void EventRescueHandle( NotifyArgs e )
	{
		// Rest position 85 above the target during a rescue.
		m_targetOffset = -85f;
	}
	void EventRescueEndHandle ( NotifyArgs e)
	{
		m_targetOffset = NormalOffset;
	}
	void EventChangeThemeHandle( NotifyArgs e )
	{
		gameObject.SetActive( false );		
	}
	void EventChangeThemeOKHandle( NotifyArgs e )
	{
		m_posTemp = m_myTrf.position;
		// The camera is placed at its rest position before being shown, so no catch-up movement is
		// visible after the theme change.
		m_posTemp.y = m_targetTrf.position.y - m_targetOffset;
		m_myTrf.position = m_posTemp;	
		gameObject.SetActive( true );		
	}
	void RegistEventHandler()
	{
		AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(),EventFeverEnterHandle);
		AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(),EventFeverInHandle);					
		AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(),EventFeverExitHandle);
		AddEventHandler(NotifyEventTypes.EventFeverOut.ToString(),EventFeverOutHandle);
		AddEventHandler(NotifyEventTypes.EventDying.ToString(),EventDyingHandle);
		AddEventHandler(NotifyEventTypes.EventStruggle.ToString(),EventStruggleHandle);
		AddEventHandler(NotifyEventTypes.EventRescue.ToString(),EventRescueHandle);		
		AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(),EventChangeThemeHandle);
		AddEventHandler(NotifyEventTypes.EventChangeThemeOK.ToString(),EventChangeThemeOKHandle);		
		AddEventHandler(NotifyEventTypes.RescueEnd.ToString(),EventRescueEndHandle);
	}
}
