/*
 * Turns the item about z each time the Speed of its RotationModel is notified, and clamps the
 * angle into a band around zero. InitModel drops the binding to the old model before it binds to
 * the new one, so a pooled view listens to only one model.
 */
using UnityEngine;

public class RotationView : PhyItemView
{
    void OnEnable()
    {
        // The angle is reset on every enable, so a reused view starts level.
        MyTransform.localEulerAngles = Vector3.zero;
    }
	
	public override void InitModel (PhyItemModel phyItemModel)
	{
		// PhyItemModel still points to the old model here, because base.InitModel has not replaced
		// it yet.
		if(m_phyItemModel != null)
		{
			UnRegisterEventHandler();	
		}
		
		base.InitModel (phyItemModel);
        
		RegisterEventHandler();
	}

	#region EventHadler region	
	void SpeedChangeHandle (NotifyArgs e)
	{
		// The angle moves by Speed × deltaTime on each notification, not once per frame.
		float speed = (m_phyItemModel as RotationModel).Speed;
		Vector3 angle = MyTransform.localEulerAngles;
        angle.z += speed*Time.deltaTime;
        
        // Euler z is read in the range 0 to 360. Angles from 20 to 340 are pushed to the nearer
        // edge, for example 25 becomes 20 and 300 becomes 340, which keeps the tilt within 20
        // degrees of zero.
        if(angle.z > 180 && angle.z < 340)
        {
			angle.z = 340;	
        }
        
        if(angle.z < 180 && angle.z > 20)
        {
			angle.z = 20;
        }
		MyTransform.localEulerAngles = angle;
	}
	#endregion
	
	#region Event Register region
	void RegisterEventHandler()
	{
		BindModel(PhyItemModel,"Speed",
			new NotifyManager.StandardDelegate(SpeedChangeHandle));

	}

	void UnRegisterEventHandler()
	{
		UnBindModel(PhyItemModel,"Speed",
			new NotifyManager.StandardDelegate(SpeedChangeHandle));
	}
	#endregion
}
