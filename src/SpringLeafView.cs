/*
 * A spring leaf that sets its model type to SpringLeaf when it is initialised, and plays a spring
 * sound after the base animation when triggered.
 */
using UnityEngine;

public class SpringLeafView : PhyItemView
{
	public override void InitModel (PhyItemModel phyItemModel)
	{
		base.InitModel (phyItemModel);
		m_phyItemModel.Type = PhyItemTypes.SpringLeaf;
	}
	
	public override void OnTrigger ()
	{
		base.OnTrigger ();
		AudioManager.Instance.Play (AudioTypes.SpringLeaf);
	}
}
