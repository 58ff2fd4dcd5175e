/*
 * Holds a label and a flag object for the loading panel, with no behavior of its own.
 */
using UnityEngine;

public class LoadingView : View {
	
	public UILabel WarmingText;
	public GameObject LoadingFlag;
	
}
