/*
 * Turns the server's mail list into MessageData records and hands them to the package model. Each
 * element under "info" is itself a list read by position: type, send time, sender name, icon
 * address, ID and count. The text comes from the mail config entry whose Id equals the type.
 */
using System;
using System.Collections.Generic;
using Common;

/// <summary>
/// 邮件
/// </summary>
public class MessageDataCommand : Command
{
	private List<MessageData> mesageDataList = new List<MessageData>();

	public MessageDataCommand()
	{

	}

	/// <summary>
	/// 执行
	/// </summary>
	/// <param name="tableInfo"></param>
	public void Execute(System.Collections.Hashtable tableInfo)
	{
		// The same list object is cleared and refilled on each call. When the converted list is
		// null, the model receives it empty.
		mesageDataList.Clear();
		 
		object[] tempMessageList;
		object[] messageList = ObjectConvertor<object>.Object2ListObject(HashHelper.GetHashtableObject(tableInfo, "info"));
		if (messageList != null)
		{
			for (int i = 0; i < messageList.Length; i++)
			{
				try
				{
					tempMessageList = ObjectConvertor<object>.Object2ListObject(messageList[i]);

					MessageData msgData = new MessageData();
					//设置类型
					msgData.Type = (MessageBoxType)(int.Parse(tempMessageList[0].ToString())); ;
					//设置发送时间
                    msgData.SendTime = (string)(tempMessageList[1]);
					//设置名称
                    msgData.SenderName = (string)(tempMessageList[2]);
					//设置头像
                    msgData.IconAdrs = (string)(tempMessageList[3]);
					//设置ID
					msgData.ID = int.Parse((string)(tempMessageList[4]));
                    //设置获取数量
                    msgData.count = int.Parse(tempMessageList[5].ToString());
                    //更改邮件内容
                    CommonTools.ApplyAllItem<MailInfoConfigData>(ConfigManager.Instance.mailConfigData._dataTable, (MailInfoConfigData item) =>
                    {
                        if ((int)msgData.Type == int.Parse(item.Id))
                        {
                            // For type 3 with count 5, an entry with Id "3" gives
                            // string.Format(Des, 5). If several entries match, the last one wins.
                            msgData.Contents = string.Format(item.Des, msgData.count);
                        }
                    });
					//加入到列表
					mesageDataList.Add(msgData);
				}
				catch (Exception ex)
				{
					CommonTrace.Log(ex);
				}
			}
		}

		ObjectManager.MyPkgModel.UpdateMessageItemList(mesageDataList);
	}
}
