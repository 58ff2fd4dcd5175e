/*
 * A breakable spring. Triggering plays the active animations, hides Plane and plays a break sound.
 * InitModel sets the model type to SpringLeaf, shows Plane, shows the block or island decoration
 * to match the theme, and stops and rewinds the animation of every model.
 */
using UnityEngine;

public class SpringBrkView : PhyItemView
{
	public GameObject Plane;
	public GameObject[] IslandMod;
	public GameObject[] BlockMod;
	
	public override void OnTrigger ()
	{
		base.OnTrigger ();
		
		Plane.SetActive (false);

		AudioManager.Instance.Play ( AudioTypes.PlatformBrk);
	}
	
	public override void InitModel (PhyItemModel phyItemModel)
	{
		base.InitModel (phyItemModel);
		// This overwrites Type on the model object that was passed in.
		m_phyItemModel.Type = PhyItemTypes.SpringLeaf;
		
		Plane.SetActive (true);

		// Any layer other than BG_Block, including BG_Ground, shows the island set.
		if (ThemeManager.Instance.CrtBGLayer == BGLayer.BG_Block) {
			CommonTools.ApplyAllItem <GameObject> (BlockMod, item => {
				item.SetActive (true);
			});
			CommonTools.ApplyAllItem <GameObject> (IslandMod, item => {
				item.SetActive (false);
			});
		} else {
			CommonTools.ApplyAllItem <GameObject> (BlockMod, item => {
				item.SetActive (false);
			});
			CommonTools.ApplyAllItem <GameObject> (IslandMod, item => {
				item.SetActive (true);
			});
		}

		CommonTools.ApplyAllItem <GameObject> (Mods, item => {
			// The clip is stopped before it is sampled, so a clip still playing from the last use
			// does not carry on.
			item.animation.Stop ();
			item.SampleAnimation (item.animation.clip, 0);
		});
	}
}
