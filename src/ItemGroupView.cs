/*
 * A group pickup spawns its child items from the group config and pays a clear bonus once its
 * children have been collected. CreatChildren builds each child through the model and view
 * factories, places it relative to the group and registers itself as the child's group. Each
 * child's HideDelay then calls ChildCollect, which counts down. RecycleSelf returns the children
 * still in play along with the group itself.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///     ItemGroupView.cs
/// </summary>
public class ItemGroupView : ItemView
{
    private List<ItemView> m_children;
    private int m_collectCount;
    private int m_scoreAdd;
    public void CreatChildren()
    {
        m_children = new List<ItemView>();
        var theItemGroupConfigData = ConfigManager.Instance.GetGroupByID(ItemModel.ID);
        if (theItemGroupConfigData != null)
        {
            foreach (var item in theItemGroupConfigData.ChildrenPos)
            {
                // Each config entry packs the child item ID in z and its offset in x and y; x is
                // negated when stored as PosX.
                int id = (int)item.z;
                ItemData theItemData = new ItemData { ID = id, PosX = -item.x, PosY = item.y };
                ItemModel theItemModel = ModelFactory.GetItemModelByID(id);
                theItemModel.InitData(theItemData);
                ItemView itemView = LevelViewFactory.Instance.GetItemView(theItemModel);
                itemView.SetPos(theItemModel.Position + transform.position);
                itemView.SetGroup(this);
                m_children.Add(itemView);
            }
            m_collectCount = m_children.Count;
        }
    }

    public void ChildCollect()
    {
        m_collectCount--;
        // No bonus is paid when the group's Value is zero or below.
        if (m_collectCount <= 0 && ItemModel.Value > 0)
        {
            // Example: Value 10 with PetExtraAdd 1.5 gives floor(15) = 15, which becomes 30 for a
            // Paratrooper.
            m_scoreAdd = Mathf.FloorToInt(ItemModel.Value * ObjectManager.MyMeldaraModel.PetExtraAdd);
            if (ObjectManager.MyMeldaraModel.Type == MeldaraTypes.Paratrooper)
            {
                m_scoreAdd = m_scoreAdd * 2;
            }
            ObjectManager.MyMeldaraModel.Score += m_scoreAdd;
            TextFactory.Instance.ShowTextEffect(m_scoreAdd, transform.position, EffectTypes.EffectClear);
            ObjectManager.MyMeldaraModel.ClearTimes++;
            new AddLogCommand().Execute(LogRecordTypes.GetClear, 1);
        }
    }

    public override void RecycleSelf()
    {
        // Children with IsEnable still false are live and get recycled here; collected children
        // have already been released to the pool by HideDelay, which sets IsEnable to true.
        m_children.ApplyAllItem(item =>
        {
            if (!item.IsEnable)
            {
                item.RecycleSelf();
            }
        });
        base.RecycleSelf();
    }

}
