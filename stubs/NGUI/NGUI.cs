// Stand-in of the NGUI 2.x toolkit: the widgets, layouts, buttons and tweens that src/ uses. They hold
// their state and lay out, send and apply what NGUI would; nothing is drawn and nothing animates
// (a tween jumps to its end value at once).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour { }

public abstract class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

    // The alpha is the colour's alpha, as in NGUI.
    public float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    public int depth { get; set; }
    public Pivot pivot { get; set; } = Pivot.Center;
    public virtual Texture mainTexture { get; set; }

    // Without atlas data there is no native size to go back to: only the position is snapped
    // to whole pixels.
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3((float)Math.Round(pos.x), (float)Math.Round(pos.y), pos.z);
    }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = string.Empty;
    public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 1f);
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
    private bool mIsEnabled = true;

    // NGUI takes clicks through colliders, so a button is enabled while its collider is on;
    // without a collider the flag is only held.
    public bool isEnabled
    {
        get
        {
            Collider c = GetComponent<Collider>();
            return c != null ? c.enabled : mIsEnabled;
        }
        set
        {
            mIsEnabled = value;
            Collider c = GetComponent<Collider>();
            if (c != null)
            {
                c.enabled = value;
            }
        }
    }
}

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    // A click sends functionName, with this button's object, to the target (this object when
    // no target is set).
    public void OnClick()
    {
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }
        GameObject receiver = target != null ? target : gameObject;
        receiver.transform.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIPanel : MonoBehaviour
{
    // Centre x, y and size z, w of the clip window, in the panel's space.
    public Vector4 clipRange { get; set; }
}

public class UIAtlas : MonoBehaviour
{
}

public class UITable : MonoBehaviour
{
    // Children per row; 0 puts them all in one row.
    public int columns;
    public Vector2 padding;
    public bool sorted;
    public bool repositionNow;

    // Lays the active children out in rows from the top left, each cell as wide as its column's
    // widest child and as high as its row's highest, with padding around each child.
    public void Reposition()
    {
        List<Transform> children = NGUILayout.ActiveChildren(transform, sorted);
        int count = children.Count;
        int perRow = columns > 0 ? columns : Math.Max(count, 1);
        Vector2[] mins = new Vector2[count];
        Vector2[] maxs = new Vector2[count];
        float[] widths = new float[perRow];
        float[] heights = new float[(count + perRow - 1) / perRow];

        for (int i = 0; i < count; i++)
        {
            NGUILayout.WidgetBounds(children[i], out mins[i], out maxs[i]);
            widths[i % perRow] = Math.Max(widths[i % perRow], maxs[i].x - mins[i].x);
            heights[i / perRow] = Math.Max(heights[i / perRow], maxs[i].y - mins[i].y);
        }

        float left = 0f;
        float top = 0f;
        for (int i = 0; i < count; i++)
        {
            int col = i % perRow;
            Transform child = children[i];
            child.localPosition = new Vector3(left + padding.x - mins[i].x, top - padding.y - maxs[i].y, child.localPosition.z);
            left += widths[col] + padding.x * 2f;
            if (col == perRow - 1)
            {
                left = 0f;
                top -= heights[i / perRow] + padding.y * 2f;
            }
        }
    }

    private void LateUpdate()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    // Children per row; 0 puts them all in one row, 1 makes a column.
    public int maxPerLine;
    public bool sorted;
    public bool repositionNow;

    // Puts the active children in fixed cells, left to right and then downwards.
    public void Reposition()
    {
        List<Transform> children = NGUILayout.ActiveChildren(transform, sorted);
        for (int i = 0; i < children.Count; i++)
        {
            int col = maxPerLine > 0 ? i % maxPerLine : i;
            int row = maxPerLine > 0 ? i / maxPerLine : 0;
            Transform child = children[i];
            child.localPosition = new Vector3(cellWidth * col, -cellHeight * row, child.localPosition.z);
        }
    }

    private void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }
}

public class UIDraggablePanel : IgnoreTimeScale
{
    // How much a drag moves the panel on each axis.
    public Vector3 scale = Vector3.one;

    // NON-STOCK: not in stock NGUI's UIDraggablePanel; the project used a locally modified NGUI.
    // The name of the event that the modified panel raised when a drag starts.
    public static string StartDragEventHandler = "UIDraggablePanelStartDrag";

    private Vector3 mStartPosition;

    private void Awake()
    {
        mStartPosition = transform.localPosition;
    }

    // Moves the panel back to where it started, shifting its clip window the other way so the
    // window stays where it is on screen, as a drag does.
    public void ResetPosition()
    {
        Vector3 offset = mStartPosition - transform.localPosition;
        transform.localPosition = mStartPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 clip = panel.clipRange;
            clip.x -= offset.x;
            clip.y -= offset.y;
            panel.clipRange = clip;
        }
    }
}

public class UICheckbox : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName = "OnActivate";

    private bool mChecked;

    // A change of state is sent, with the new state, to eventReceiver's functionName.
    public bool isChecked
    {
        get { return mChecked; }
        set
        {
            if (mChecked == value)
            {
                return;
            }
            mChecked = value;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            {
                eventReceiver.transform.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    // A click flips the state.
    public void OnClick()
    {
        isChecked = !isChecked;
    }
}

public class UICenterOnChild : MonoBehaviour
{
    // Nothing is dragged, so the centred child is the first active one.
    public GameObject centeredObject
    {
        get
        {
            List<Transform> children = NGUILayout.ActiveChildren(transform, false);
            return children.Count > 0 ? children[0].gameObject : null;
        }
    }
}

public class UIScrollBar : MonoBehaviour
{
}

public abstract class UITweener : IgnoreTimeScale
{
    public float duration = 1f;

    // Nothing animates: playing forward puts the target at the end value at once, playing
    // backward at the start value.
    public void Play(bool forward)
    {
        Apply(forward);
    }

    // Puts the target back at the start value.
    public void Reset()
    {
        Apply(false);
    }

    protected abstract void Apply(bool atEnd);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(bool atEnd)
    {
        transform.localPosition = atEnd ? to : from;
    }

    // Tweens go from the current local position to pos, which is reached at once.
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = go.GetComponent<TweenPosition>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenPosition>();
        }
        tween.duration = duration;
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.Play(true);
        return tween;
    }
}

public class TweenRotation : UITweener
{
    public Quaternion from = Quaternion.Euler(Vector3.zero);
    public Quaternion to = Quaternion.Euler(Vector3.zero);

    // The engine surface has no Transform.localRotation: the rotation is set, which is the same
    // under unrotated parents.
    protected override void Apply(bool atEnd)
    {
        transform.rotation = atEnd ? to : from;
    }

    // Tweens go from the current rotation to rot, which is reached at once.
    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tween = go.GetComponent<TweenRotation>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenRotation>();
        }
        tween.duration = duration;
        tween.from = go.transform.rotation;
        tween.to = rot;
        tween.Play(true);
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Apply(bool atEnd)
    {
        transform.localScale = atEnd ? to : from;
    }
}

public class NGUIDebug : MonoBehaviour
{
    public static void Log(string text)
    {
        Debug.Log(text);
    }
}

// What the layouts share: the children they place and the room a child's widgets take.
internal static class NGUILayout
{
    // The active children of parent, by name when sorted, else in child order.
    public static List<Transform> ActiveChildren(Transform parent, bool sorted)
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                children.Add(child);
            }
        }
        if (sorted)
        {
            children = children.OrderBy(t => t.name, StringComparer.Ordinal).ToList();
        }
        return children;
    }

    // The rectangle that the widgets under child cover, relative to child's position and in its
    // parent's units. In NGUI 2.x a widget's size is its transform's scale, placed around its
    // position by its pivot; rotations are ignored.
    public static void WidgetBounds(Transform child, out Vector2 min, out Vector2 max)
    {
        min = new Vector2(0f, 0f);
        max = new Vector2(0f, 0f);
        bool found = false;
        foreach (UIWidget widget in child.GetComponentsInChildren<UIWidget>())
        {
            int pivot = (int)widget.pivot;
            // Unit rectangle of the widget in its own space: left/centre/right and top/middle/bottom.
            float left = pivot % 3 == 0 ? 0f : (pivot % 3 == 1 ? -0.5f : -1f);
            float bottom = pivot / 3 == 0 ? -1f : (pivot / 3 == 1 ? -0.5f : 0f);
            Vector3 a = ToParentOf(child, widget.transform, new Vector3(left, bottom, 0f));
            Vector3 b = ToParentOf(child, widget.transform, new Vector3(left + 1f, bottom + 1f, 0f));
            float x0 = Math.Min(a.x, b.x) - child.localPosition.x;
            float x1 = Math.Max(a.x, b.x) - child.localPosition.x;
            float y0 = Math.Min(a.y, b.y) - child.localPosition.y;
            float y1 = Math.Max(a.y, b.y) - child.localPosition.y;
            if (!found)
            {
                min = new Vector2(x0, y0);
                max = new Vector2(x1, y1);
                found = true;
            }
            else
            {
                min = new Vector2(Math.Min(min.x, x0), Math.Min(min.y, y0));
                max = new Vector2(Math.Max(max.x, x1), Math.Max(max.y, y1));
            }
        }
    }

    // Carries a point from t's local space up to the space of root's parent.
    private static Vector3 ToParentOf(Transform root, Transform t, Vector3 point)
    {
        for (; t != null; t = t.parent)
        {
            Vector3 s = t.localScale;
            Vector3 p = t.localPosition;
            point = new Vector3(p.x + s.x * point.x, p.y + s.y * point.y, p.z + s.z * point.z);
            if (t == root)
            {
                break;
            }
        }
        return point;
    }
}
