/*
 * Scene singleton exposing three shared view transition clips; Instance stays null until this
 * component's Awake runs.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {	
	private static AnimationManager m_instance;	
	public static AnimationManager Instance
	{
		get{return m_instance;}
	}	
	public AnimationClip ViewOut;
	public AnimationClip ViewIn; 	
	public AnimationClip ViewInOut;	 
	void Awake()
	{		
		m_instance = this;
	}
	
}
