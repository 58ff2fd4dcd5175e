/*
 * A launcher item that ends the rescue and plays a launch animation when triggered. InitModel
 * shows the first model with its rotation script off, the light off and the trigger on. HideDelay
 * turns the model to 180 degrees and turns off the trigger. It raises the end-rescue and
 * prepare-theme events with its position, waits one second, and plays the animation with the light
 * on. When the clip has finished, it hides both the model and the light.
 */
using UnityEngine;
using System.Collections;

public class LauncherView : PhyItemView
{
	
	public GameObject Trigger;
	public GameObject Light;
	
	public override void InitModel (PhyItemModel phyItemModel)
	{
		base.InitModel (phyItemModel);
		Mods [0].SetActive (true);
		Mods [0].GetComponent <RotateXYZ> ().enabled = false;
		Light.SetActive (false);
		Trigger.SetActive (true);
	}
	
	public override void OnTrigger ()
	{
		HideSelfWithEffect ();
	}
	
	protected void HideSelfWithEffect ()
	{
		StartCoroutine ("HideDelay");
	}

	private IEnumerator HideDelay ()
	{
		Mods [0].GetComponent <RotateXYZ> ().enabled = false;
		Mods [0].transform.localEulerAngles = new Vector3 (0, 180, 0);

		Trigger.SetActive (false);
		
		RaiseEvent (NotifyEventTypes.EventEndRescue.ToString (), null);
		RaiseEvent (NotifyEventTypes.EventPrepareTheme.ToString (), new EventThemeArgs () {Pos = transform.position});
		
		yield return new WaitForSeconds (1);

		Mods [0].animation.Play ();
		Light.SetActive (true);
		
		// The wait equals the length of the default clip, so the model and the light are hidden
		// right when the animation ends.
		yield return new WaitForSeconds (Mods [0].animation.clip.length);

		Mods [0].SetActive (false);
		Light.SetActive (false);
	}
}
