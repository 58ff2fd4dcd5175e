/*
 * A physics item view with no behaviour of its own, so everything comes from PhyItemView.
 */
using UnityEngine;

public class FanView : PhyItemView
{
}
