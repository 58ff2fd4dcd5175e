/*
 * Moves a transform by a motion vector and keeps it hovering at least MinDistance above ground
 * found by a downward raycast. It reports ground contact by sending OnColliderEnter,
 * OnColliderStay and OnColliderExit messages to this object.
 */
using UnityEngine;
public class MyCharacterController : MonoBehaviour 
{
	public float MinDistance ;
	public float MaxDistance ;
	
	private Transform m_myTransform ;
	private Vector3   m_pos ;
	private RaycastHit m_hitInfo ;
	private GameObject m_hitObj ;
	void Start () 
	{
		m_myTransform = transform ;	
	}
	
	public void Move(Vector3 motion)
	{
		m_pos = m_myTransform.position + motion ;
		//vert movement
		if(motion.y <= 0 )
		{
			 // The ray is cast only while moving down or level, from the target position and up to
			 // MaxDistance.
			 if(Physics.Raycast(m_pos,Vector3.down ,out  m_hitInfo,MaxDistance ) )
			 {
				GameObject obj = m_hitInfo.transform.gameObject;
				if(m_hitInfo.distance < MinDistance)
				{
					// Snaps up to the ground: with a hit point at y 2 and MinDistance 0.5, the
					// position becomes 2.5.
					m_pos.y = m_hitInfo.point.y + MinDistance ;
					//found collider
					if(m_hitObj != obj)
					{
						m_hitObj = obj ;
						//send enter message
						SendMessage ("OnColliderEnter",m_hitInfo);
					}
					else
						//send stay message
						SendMessage("OnColliderStay",m_hitInfo);
				}
			 }
			 else if(m_hitObj != null)
			 {
				 //send exit message
				 SendMessage("OnColliderExit",m_hitInfo);
				 // Exit fires only when the ray finds nothing within MaxDistance; a hit farther
				 // than MinDistance sends no message and keeps m_hitObj.
				 m_hitObj = null ;
			 }
		}	
		m_myTransform.position = m_pos ;
	}
}
