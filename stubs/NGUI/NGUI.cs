// The NGUI members that src/ calls, as the call sites imply them: a list of signatures, not an
// implementation. In stubs/ each member does what the library does for its callers, or holds its value;
// none throws for want of a body. Members marked NON-STOCK belong to the project's own copy of the library.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour { }
public abstract class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public Color color { get; set; }
    public float alpha { get; set; }
    public int depth { get; set; }
    public Pivot pivot { get; set; }
    public virtual Texture mainTexture { get; set; }
    public virtual void MakePixelPerfect() { }
}
public class UILabel : UIWidget
{
    public string text { get; set; }
    public Color effectColor { get; set; }
    public int lineWidth { get; set; }
}
public class UISprite : UIWidget
{
    public string spriteName { get; set; }
}
public class UITexture : UIWidget
{
    public override Texture mainTexture { get; set; }
}
public class UIButtonColor : MonoBehaviour { }
public class UIButton : UIButtonColor
{
    public bool isEnabled { get; set; }
}
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;
}
public class UIPanel : MonoBehaviour
{
    public Vector4 clipRange { get; set; }
}
public class UIAtlas : MonoBehaviour
{
}
public class UITable : MonoBehaviour
{
    public bool repositionNow;
    public void Reposition() { }
}
public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
    public void Reposition() { }
}
public class UIDraggablePanel : IgnoreTimeScale
{
    public Vector3 scale;
    public void ResetPosition() { }
    // NON-STOCK: not in stock NGUI's UIDraggablePanel; the project used a locally modified NGUI.
    public static string StartDragEventHandler;
}
public class UICheckbox : MonoBehaviour
{
    public bool isChecked { get; set; }
}
public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject { get; }
}
public class UIScrollBar : MonoBehaviour
{
}
public abstract class UITweener : IgnoreTimeScale
{
    public void Play(bool forward) { }
    public void Reset() { }
}
public class TweenPosition : UITweener
{
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return default; }
}
public class TweenRotation : UITweener
{
    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) { return default; }
}
public class TweenScale : UITweener
{
}
public class NGUIDebug : MonoBehaviour
{
    public static void Log(string text) { }
}

