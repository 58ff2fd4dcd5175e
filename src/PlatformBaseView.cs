/*
 * A base platform that applies the theme on enable only while PlanetView.IsFirstTime is set, and
 * then clears that flag. Recycling hides all three theme models before the view goes back to the
 * pool.
 */
using UnityEngine;

public class PlatformBaseView : PlatformView
{
	protected override void OnEnable ()
	{
		if (PlanetView.IsFirstTime) {
			base.OnEnable ();
			PlanetView.IsFirstTime = false;
		}
	}

	public override void RecycleSelf ()
	{
		HideAll ();
		base.RecycleSelf ();
	}
}
