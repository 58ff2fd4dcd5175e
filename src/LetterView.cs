using UnityEngine;

/// <summary>
///     LetterView.cs
/// </summary>
public class LetterView : ItemView
{
}
