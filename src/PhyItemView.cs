/*
 * The base for pooled physics item views. InitModel stores the model, clears IsEnable and rewinds
 * the default clip of each model to frame 0. OnTrigger plays the animation on the active models.
 * RecycleSelf sets IsEnable and returns the object to GOPool.
 */
using UnityEngine;

public abstract class PhyItemView : View
{
	public string Name;
		
	/// <summary>
	/// This is false while the view is in use, after InitModel, and true once RecycleSelf has
	/// returned it to the pool.
	/// </summary>
	public bool IsEnable;
		
	public GameObject[] Mods;
		
	protected Transform MyTransform;
		
	protected PhyItemModel m_phyItemModel;

	public virtual void Awake ()
	{
		// The transform is cached in Awake, so SetPos and CheckDestory depend on Awake having run.
		MyTransform = transform;
	}
		
	public PhyItemModel PhyItemModel {
		get {
			return m_phyItemModel;
		}
		set {
			m_phyItemModel = value;
		}
	}
		
	public virtual void OnTrigger ()
	{
		if (Mods.Length > 0) {
			CommonTools.ApplyAllItem <GameObject> (Mods, item => {
				if (item.activeSelf) {
					item.animation.Play ();
				}
			});
		}
	}
		
	public virtual void SetPos (Vector3 pos)
	{
		MyTransform.position = pos;
	}
		
	public virtual void InitModel (PhyItemModel phyItemModel)
	{
		this.m_phyItemModel = phyItemModel;
		IsEnable = false;
		if (Mods.Length > 0) {
			CommonTools.ApplyAllItem <GameObject> (Mods, item => {
				// Sampling at time 0 resets any pose left over from the last use of the pooled
				// object.
				item.SampleAnimation (item.animation.clip, 0);
			});
		}
	}
		
	public virtual void RecycleSelf ()
	{
		IsEnable = true;
		GOPool.Instance.Release (gameObject);
	}
		
	public bool CheckDestory (int pos)
	{
		// Returns true once the item is below the threshold. For example, y 3.5 with pos 4 gives
		// true.
		return MyTransform.position.y < pos;
	}
}
