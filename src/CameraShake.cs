/*
 * Shakes an object vertically about a rest point 25 units above the target, using a damped spring,
 * once Shake is called. Each Update while shaking, Move scales the previous speed by Attenuate and
 * adds a pull proportional to the gap. It then moves by that speed and counts half a swing
 * whenever the velocity changes sign. The shake stops once Times full swings are reached.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	//当前Offset
	private float m_targetOffset; 
	//震动正弦函数常量	
	public float K;
	public float Speed0;
	public float Attenuate;
	public int Times;
	public bool m_isShake;
	private float m_distance;
	private float m_lastSpeed;
	private float m_speed;
	private float m_times;
		
	private Transform m_myTrf;
	public Transform m_targetTrf;
	// Use this for initialization
	void Start() {
		m_myTrf = transform;
		// The target is taken from ObjectManager.MyMeldaraObj when Start runs.
		m_targetTrf = ObjectManager.MyMeldaraObj.transform;
		// Rest point sits 25 units above the target.
		m_targetOffset = 25;
	}
	
	// Update is called once per frame
	void Update() {						
		if( m_targetTrf != null && m_isShake )
		{			
			Move();		
		}
	}	
	/// <summary>
	/// ContextMenu lets Shake be started from the component's menu in the Unity Inspector.
	/// </summary>
	[ContextMenu("Shake")]
	public void Shake()
	{
		// Restarts with velocity Speed0 and clears the swing count, so calling it mid-shake begins
		// a fresh shake.
		m_lastSpeed = Speed0;
		m_times = 0;
		m_isShake = true;
	}
	void SetTargetTrf( Transform target )
	{
		m_targetTrf = target;
	}
	void Move()
	{
		m_distance = m_targetOffset;
		m_distance += ( m_targetTrf.position.y - m_myTrf.position.y ); 
		m_speed = m_lastSpeed * Attenuate + m_distance * K * Time.deltaTime;
		
		Vector3 pos = m_myTrf.position;
		pos.y += m_speed * Time.deltaTime;
		m_myTrf.position = pos;
			
		float speed = m_speed * m_lastSpeed;		
		// True when the product is zero or negative, meaning this and the previous velocity differ
		// in sign or one is zero: a turning point.
		if( Mathf.Abs(speed) == -speed )
		{			
			// Two turning points make one swing, so Times = 3 stops after six reversals, leaving
			// the object wherever it is.
			m_times += 0.5f;
			if( m_times >= Times )
			{
				m_isShake = false;
			}
		}
		m_lastSpeed = m_speed;
	}		
}
