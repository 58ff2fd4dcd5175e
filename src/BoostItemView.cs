using UnityEngine;
/// <summary>
///     BoostItemView.cs
/// </summary>
public class BoostItemView : ItemView
{
}
