/*
 * A cloud spring that plays its animations and sound only when the player model is not in the Rush
 * state.
 */
using UnityEngine;

public class SpringCloudView : PhyItemView 
{
	public override void OnTrigger ()
	{
		if (ObjectManager.MyMeldaraModel.State != MeldaraStates.Rush) {
			base.OnTrigger ();
			AudioManager.Instance.Play (AudioTypes.SpringCloud);
		}
	}
}
