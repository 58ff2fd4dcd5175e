using UnityEngine;

/// <summary>
///     ExperienceView.cs
/// </summary>
public class ExperienceView : ItemMovView
{
}
