/*
 * Shows a breakable line item that carries a number and a type marker, and breaks it when it is
 * triggered. InitModel resets the visuals from a BreakableLineModel: it writes Value into the
 * TextLabel, hides the effect and all three markers, and then shows the one marker that matches
 * BrkType. OnTrigger turns off the trigger, plays a sound and runs BreakLineCommand with the
 * model's type, value and icon. HideDelay shows the effect, and one second later it hands the view
 * to LevelViewFactory to be recycled.
 */
using UnityEngine;
using System.Collections;

public class BreakableLineView : PhyItemView
{
	public GameObject TextureLabel;
	public GameObject Effect;
	public GameObject TextArea;
	public GameObject TypeFrd;
	public GameObject TypeNormal;
	public GameObject TypeSelf;
	public GameObject Trigger;

	public override void OnTrigger ()
	{
		base.OnTrigger ();

		// The trigger object is turned off here and back on in InitModel, so a pooled view is
		// active again when it is reused.
		Trigger.SetActive (false);

		AudioManager.Instance.Play (AudioTypes.BreakLine);

		StartCoroutine (HideDelay ());

		// The model given to InitModel has to be a BreakableLineModel, because the cast gives null
		// for any other type.
		BreakableLineModel breakLineModel = m_phyItemModel as BreakableLineModel;
		new BreakLineCommand ().Execute (breakLineModel.BrkType, breakLineModel.Value, breakLineModel.IconName);
	}

	private IEnumerator HideDelay ()
	{
		if (Effect) {
			Effect.SetActive (true);
		}

		if (TextArea) {
			TextArea.SetActive (false);
		}

		if (TextureLabel) {
			TextureLabel.SetActive (false);
		}
		
		// WaitForSeconds uses scaled time, so the one-second wait stretches when Time.timeScale is
		// below 1.
		yield return new WaitForSeconds (1);
		
		LevelViewFactory.Instance.RecyclePhyItemView (this);
	}
	
	public override void InitModel (PhyItemModel itemModel)
	{
		base.InitModel (itemModel);

		TextureLabel.GetComponent <TextLabel> ().SetText ((itemModel as BreakableLineModel).Value);

		Effect.SetActive (false);
		TextureLabel.SetActive (true);
		TextArea.SetActive (true);
		// All three markers are cleared first because a pooled view may still show the marker of
		// its last model. A BrkType outside the three cases leaves no marker shown.
		TypeFrd.SetActive (false);
		TypeNormal.SetActive (false);
		TypeSelf.SetActive (false);
		
		Trigger.SetActive (true);
		
		switch ((itemModel as BreakableLineModel).BrkType) {
		case BreakTypes.BreakFrdLine:
			TypeFrd.SetActive (true);
			break;
		case BreakTypes.BreakNormalLine:
			TypeNormal.SetActive (true);
			break;
		case BreakTypes.BreakOwnLine:
			TypeSelf.SetActive (true);
			break;
		}
	}
}
