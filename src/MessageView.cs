/*
 * Lists the player's mail from the package model in a draggable table and removes entries when
 * their results come back. Awake computes a vertical window for loading pictures, loads the item
 * prefab and registers the drag and mail-result events. OnEnable then reuses, creates or disables
 * items to match MessageItemList. Pictures load for the first five items on enable, and for any
 * item inside the window when a drag starts. The get-energy, send-life and delete events each
 * disable the matching item, drop its data from the model and raise the new mail count.
 */
using System.Collections.Generic;
using UnityEngine;

public class MessageView : View 
{

	public UITable MessageTable;
	public UIPanel DragPanel;

	/// <summary>
	/// 是否已经注册监听
	/// </summary>
	private bool hasRegist = false;

	/// <summary>
	/// 图片加载区域上限
	/// </summary>
	private float m_upLimit;

	/// <summary>
	/// 图片加载区域下限
	/// </summary>
	private float m_downLimit;

	/// <summary>
	/// 列表子项
	/// </summary>
	private GameObject m_ItemPrefab;

    /// <summary>
    /// One args object is reused for every mail-count event raised by the energy handlers.
    /// </summary>
    private EventMailCountArgs args;

	/// <summary>
	/// 发送者ID
	/// </summary>
    private int m_getSenderId;

	/// <summary>
	/// 发送时间
	/// </summary>
	private string m_getSenderTime;

	/// <summary>
	/// 被索要者精力ID
	/// </summary>
    private int m_beAskedEnergyId;

	/// <summary>
	/// 被索要者精力时间
	/// </summary>
	private string m_beAskedEnergyTime;

	/// <summary>
	/// 邮件列表组件
	/// </summary>
	private List<MessageViewItem> messageItem = new List<MessageViewItem>();

    private void Awake()
    {
        args = new EventMailCountArgs();
        // The bounds are fixed from the panel's position at Awake: with the panel then at y 0 they
        // are 192 and -945. DragLitsener tests the panel's current y plus each item's y against
        // them.
        m_upLimit = DragPanel.transform.localPosition.y;
        m_upLimit += 192;
        m_downLimit = DragPanel.transform.localPosition.y;
        m_downLimit -= 751;
        m_downLimit -= 194;
        m_ItemPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/MessageViewItem") as GameObject;

        if (!hasRegist)
        {
            RegistEventHandler();
            hasRegist = true;
        }
    }

    private void OnEnable()
    {
        LoadData();
    }

	/// <summary>
	/// 加载数据
	/// </summary>
    private void LoadData()
    {
        if (ObjectManager.MyPkgModel.MessageItemList != null)
        {
            for (int i = 0; i < ObjectManager.MyPkgModel.MessageItemList.Count; i++)
            {
                // Items are reused by position. A model of 3 messages over 5 existing items
                // refills items 0 to 2 and disables items 3 and 4, which stay in messageItem.
                if (i < messageItem.Count)
                {
                    messageItem[i].gameObject.SetActive(true);
                    messageItem[i].SetData(ObjectManager.MyPkgModel.MessageItemList[i],i);
                }
                else
                {
                    InitChildMesgItem(i, ObjectManager.MyPkgModel.MessageItemList[i]);
                }
            }
            if (messageItem.Count > ObjectManager.MyPkgModel.MessageItemList.Count)
            {
                for (int j = ObjectManager.MyPkgModel.MessageItemList.Count; j < messageItem.Count; j++)
                {
                    messageItem[j].SetDisabel();
                }
            }
        }
        MessageTable.Reposition();

        // messageItem.Count includes disabled items, so the first five items, or all of them if
        // there are fewer, are asked to load whether or not they are in use.
        if (messageItem.Count > 5)
        {
            for (int i = 0; i < 5; i++)
            {
                messageItem[i].LoadPicture();
            }
        }
        else
        {
            for (int i = 0; i < messageItem.Count; i++)
            {
                messageItem[i].LoadPicture();
            }
        }
    }
    
	/// <summary>
	/// 初始化子项数据
	/// </summary>
    private void InitChildMesgItem(int index, MessageData data)
    {
        if (m_ItemPrefab != null)
        {
            GameObject tempChildClany = Instantiate(m_ItemPrefab) as GameObject;
            tempChildClany.transform.parent = MessageTable.transform;

			// The clone and its children are moved to the UI layer before it is placed.
			CommonTools.ChangeGameObjectAndItsChildLayer(tempChildClany, "UI");

            // 设置缩放
            tempChildClany.transform.localPosition = Vector3.zero;
            tempChildClany.transform.localScale = Vector3.one;
            tempChildClany.transform.localEulerAngles = Vector3.zero;

            tempChildClany.transform.name = index.ToString();

            MessageViewItem tempMyClanyInfo = tempChildClany.GetComponent<MessageViewItem>();
            tempMyClanyInfo.SetData(data,index);

			// Wires the item's button to call OnGetButtonClick on this view, which receives the
			// button's object and walks up to the item.
			UIButtonMessage buttonMessage = tempMyClanyInfo.m_clickButton.GetComponent<UIButtonMessage>();
			buttonMessage.functionName = "OnGetButtonClick";
			buttonMessage.target = gameObject;

            MessageTable.Reposition();
            messageItem.Add(tempMyClanyInfo);
        }
    }

	/// <summary>
	/// 加载数据
	/// </summary>
	private void LoadChildMesInfo(int i, MessageData dataInfo)
	{
		if (messageItem[i] != null)
		{
			messageItem[i].gameObject.name = i.ToString();
			messageItem[i].SetData(dataInfo, i);
		}
	}

	/// <summary>
	/// 拖拽监听
	/// </summary>
	/// <param name="e"></param>
    private void DragLitsener(NotifyArgs e)
    {
		CommonTools.ApplyAllItem<MessageViewItem>(messageItem, (MessageViewItem item) =>
		{
			// The comparison is strict, so an item lying exactly on a bound is skipped.
			if ((DragPanel.transform.localPosition.y + item.transform.localPosition.y) < m_upLimit &&
				((DragPanel.transform.localPosition.y + item.transform.localPosition.y) > m_downLimit))
			{
				item.LoadPicture();
			}
		});
    }

    private void EmailGetEnergyHanlde(NotifyArgs e)
    {
        foreach (MessageViewItem index in messageItem)
        {
            // A mail is matched by ID plus send time. Each matching item is disabled, its data is
            // removed from MessageItemList and one mail-count event is raised for it.
            if (index.m_myData.ID == m_getSenderId && index.m_myData.SendTime == m_getSenderTime)
            {
                if (index.gameObject != null)
                {
                    index.SetDisabel();
                }
                ObjectManager.MyPkgModel.MessageItemList.Remove(index.m_myData);
                args.mailCount = ObjectManager.MyPkgModel.MessageCount;
                this.RaiseEvent(NotifyEventTypes.ActionUpdateMailCount.ToString(), args);
            }
        }
        MessageTable.Reposition();

    }

    private void BeAskedEnergyHadle(NotifyArgs e)
    {
        foreach (MessageViewItem index in messageItem)
        {
            if (index.m_myData.ID == m_beAskedEnergyId && index.m_myData.SendTime == m_beAskedEnergyTime)
            {
                if (index.gameObject != null)
                {
                    index.SetDisabel();
                }
                ObjectManager.MyPkgModel.MessageItemList.Remove(index.m_myData);
                args.mailCount = ObjectManager.MyPkgModel.MessageCount;
                this.RaiseEvent(NotifyEventTypes.ActionUpdateMailCount.ToString(), args);
            }
        }
        MessageTable.Reposition();
    }

	/// <summary>
	/// 删除邮件处理事件
	/// </summary>
	/// <param name="e"></param>
    private void DeleteMailHadle(NotifyArgs e)
    {
        // The incoming mailCount is read as the index of the item to delete and must lie within
        // messageItem, or the indexer throws. The same args object is then overwritten with the
        // remaining count and raised as the update.
        EventMailCountArgs args = e as EventMailCountArgs;
        if (messageItem[args.mailCount].gameObject != null)
        {
            messageItem[args.mailCount].SetDisabel();
            ObjectManager.MyPkgModel.MessageItemList.Remove(messageItem[args.mailCount].m_myData);
            args.mailCount = ObjectManager.MyPkgModel.MessageCount;
            this.RaiseEvent(NotifyEventTypes.ActionUpdateMailCount.ToString(), args);
        }
        MessageTable.Reposition();

    }

	/// <summary>
	/// 注册各监听
	/// </summary>
    private void RegistEventHandler()
    {
        AddEventHandler(UIDraggablePanel.StartDragEventHandler, DragLitsener);
        AddEventHandler(NotifyEventTypes.ActionGetEnergy.ToString(), EmailGetEnergyHanlde);
        AddEventHandler(NotifyEventTypes.ActionSendLifeByAsk.ToString(), BeAskedEnergyHadle);
        AddEventHandler(NotifyEventTypes.ActionDeleteMail.ToString(), DeleteMailHadle);

    }

	/// <summary>
	/// 返回按钮
	/// </summary>
    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

	/// <summary>
	/// 领取奖励按钮
	/// </summary>
	/// <param name="childObj"></param>
	private void OnGetButtonClick(GameObject childObj)
	{
		// The button sits two levels below the item root, so the item is found on its grandparent.
		// A different prefab hierarchy would break this lookup.
		MessageViewItem tempMyData = childObj.transform.parent.parent.GetComponent<MessageViewItem>();
		// The reply adds the attachment (ReceiveMailCommand) and deletes this item by its index.
		ObjectManager.MyPkgModel.RqtMailAccessory(tempMyData.m_myData.ID.ToString(), tempMyData.m_myData.SendTime, tempMyData.index.ToString());
		switch (tempMyData.m_myData.Type)
		{
			case MessageBoxType.BeGaveEnergy:
				break;
			case MessageBoxType.BeAskedEnergy:
				break;
			case MessageBoxType.AskedEnergySuccess:
				break;
			case MessageBoxType.BeGaveCoinBySystem:
				break;
			case MessageBoxType.BeGaveDiamondBySystem:
				break;
			case MessageBoxType.BeGaveCreamBySystem:
				break;
			case MessageBoxType.BeGaveEggBySystem:
				break;
			default:
				break;
		}
	}
}
