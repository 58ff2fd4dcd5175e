/*
 * Base class for pooled level pickups. InitModel binds the model and resets the child visuals, the
 * level places the item with SetPos, and a group may attach itself. On contact, TriggerEnter runs
 * HideSelfWithEffect, which plays a sound and starts HideDelay. HideDelay notifies the group,
 * parks the visuals, shows the effect and returns the object to the pool after one second.
 * RecycleSelf returns it at once, first restoring its parent if SetParent moved it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///     ItemView.cs
/// </summary>
public abstract class ItemView : View
{
    public string Name;
    /// <summary>
    /// 是否有效
    /// </summary>
    public bool IsEnable;
    /// <summary>
    /// 触发物体
    /// </summary>
    public GameObject Trigger;
    /// <summary>
    /// 模型物体
    /// </summary>
    public GameObject Mod;
    public GameObject BG;
    public GameObject Effect;
    public ItemModel ItemModel;
    private bool m_isChangeParent;
    protected Transform MyTransform;
    protected ItemGroupView m_myGroup;

    /// <summary>
    /// v0 is the local origin where a part is visible; v1 moves a part 1000 units along x, taking
    /// it out of view without deactivating the object.
    /// </summary>
    private Vector3 v0 = new Vector3(0, 0, 0);
    private Vector3 v1 = new Vector3(1000, 0, 0);

    protected virtual void Awake()
    {
        MyTransform = transform;
    }

    /// <summary>
    /// Pooled objects come back with their parts still parked by HideDelay, so each part is reset
    /// here; the effect starts out parked at v1.
    /// </summary>
    public virtual void InitModel(ItemModel itemModel)
    {
        ItemModel = itemModel;
        m_myGroup = null;
        #region
        if (Trigger) Trigger.transform.localPosition = v0;
        if (Mod) Mod.transform.localPosition = v0;
        if (BG) BG.transform.localPosition = v0;
        if (Effect) Effect.transform.localPosition = v1;
        #endregion
    }
    public void SetGroup(ItemGroupView itemGroup)
    {
        m_myGroup = itemGroup;
    }

    public virtual void SetPos(Vector3 pos)
    {
        MyTransform.position = pos;
    }

    /// <summary>
    ///  撞上暂存层
    /// </summary>
    public bool CheckDestory(int pos)
    {
        // Returns true when the item's world y is below pos; LevelView uses this as its recycle
        // line.
        return MyTransform.position.y < pos;
    }

    public void SetParent(Transform newParent)
    {
        MyTransform.parent = newParent;
        m_isChangeParent = true;
    }

    public virtual void RecycleSelf()
    {
        // Setting IsEnable to true marks the view as released; LevelView and ItemGroupView skip
        // any view that has this flag set.
        IsEnable = true;
        if (m_isChangeParent)
        {
            // An item that was moved under another transform is put back under the level factory
            // before pooling.
            MyTransform.parent = LevelViewFactory.Instance.transform;
            m_isChangeParent = false;
        }
        GOPool.Instance.Release(gameObject);
    }
    /// <summary>
    /// 吃到本体的时候执行吃场景道具
    /// </summary>
    protected virtual void HideSelfWithEffect()
    {
        // Coin, experience and score pickups play the reward sound; every other type plays the
        // prop sound.
        if (ItemModel.Type == ItemTypes.Coin || ItemModel.Type == ItemTypes.Experience || ItemModel.Type == ItemTypes.Score)
        {
            AudioManager.Instance.Play(AudioTypes.GetReward);
        }
        else
        {
            AudioManager.Instance.Play(AudioTypes.GetProp);
        }
        StartCoroutine(HideDelay());
    }

    /// <summary>
    /// The group is notified first, then the visuals are parked and the effect is shown for one
    /// second before pooling, marked released as RecycleSelf does.
    /// </summary>
    private IEnumerator HideDelay()
    {

        if (m_myGroup != null)
        {
            m_myGroup.ChildCollect();
        }
        if (Trigger) Trigger.transform.localPosition = v1;
        if (Mod) Mod.transform.localPosition = v1;
        if (BG) BG.transform.localPosition = v1;
        // The effect is moved into view only when the game manager allows it; otherwise it stays
        // parked for the whole second.
        if (Effect && GameManager.Instance.TimeToShowItemEffect()) Effect.transform.localPosition = v0;
        yield return new WaitForSeconds(1.0f);
        IsEnable = true;
        GOPool.Instance.Release(gameObject);
    }
    public void TriggerEnter()
    {
        HideSelfWithEffect();
    }
    /// <summary>
    /// 吃到磁铁时
    /// </summary>
    /// <param name="distance"></param>
    public virtual void TriggerMagnet(Vector3 distance)
    {
    }
    /// <summary>
    /// 吃到反磁铁时
    /// </summary>
    /// <param name="direction"></param>
    public virtual void TriggerAnitMagnet(Vector3 direction)
    {
    }
}
