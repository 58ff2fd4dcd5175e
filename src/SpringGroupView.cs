/*
 * A platform whose Start passes its own model to each child SpringLeafView, so they all share that
 * one model object.
 */
using UnityEngine;

public class SpringGroupView : PlatformView
{
	public SpringLeafView[] SpringViews;
	
	protected void Start ()
	{
		CommonTools.ApplyAllItem <SpringLeafView> (SpringViews, item => {
			item.InitModel (m_phyItemModel);
		});
	}
}
