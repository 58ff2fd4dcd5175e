/*
 * Plays the fever intro animations when a fever phase starts and the character's exit clip when it
 * ends. Start registers both handlers and then hides the object until a fever enter event turns it
 * back on.
 */
using UnityEngine;

public class CameraFeverManager : View {
	
	// Use this for initialization
	public GameObject AnimMeldara;
	public GameObject AnimText;
	void Start () {
		RegistEventHandler();
		
		gameObject.SetActive( false );
	}
	public CameraFeverManager()
    { }
	void EventFeverEnterHandle( NotifyArgs e )
	{		
		gameObject.SetActive( true );				
		AnimMeldara.animation.Play();
		AnimText.animation.Play();
	}
	void EventFeverExitHandle( NotifyArgs e )
	{
		// Only the character's named exit clip plays here; the object stays active and the text
		// animation is left alone.
		AnimMeldara.animation.Play("FeverExit_Meldara");		
	}
	void RegistEventHandler()
	{
		AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(),EventFeverEnterHandle);
		AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(),EventFeverExitHandle);
	}
}
