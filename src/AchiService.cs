/*
 * Sends achievement and task requests to the server's UserService and handles the replies. Each
 * public action reads the item id under key "0" of its argument and sends it as parameter 0. It
 * then registers the matching reply handler, with that same id, through AddToResponeInvoker, and
 * calls RequestAction. Registration must come first, because WwwRequestAction reads the handler
 * and id from static fields shared by every Service. WwwRequest later calls the handler with the
 * id, the decoded response and a result type, and only the success case is acted on.
 */
using System;
using System.Collections;
using System.Linq;
using Common;
using UnityEngine;

public class AchiService : Service
{
    #region Public methods


    public AchiService()
        : base()
    { 
        
    }
    /// <summary>
    /// Posts "finishAchieve"; the id given to AddToResponeInvoker comes back as ItemID, which lets
    /// CompleteAchiRespone find the achievement.
    /// </summary>
    public void CompleteAchievementAction(object obj)
    {
        Hashtable valueTable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable theRequestContent = new Hashtable();

        theRequestContent.Add(0, valueTable["0"].ToString());
        AddToResponeInvoker(new ResponeHandle(CompleteAchiRespone), valueTable["0"].ToString());
        // RequestAction always sets this to null; the reply arrives only through the registered
        // handler.
        Hashtable webCallTable;
        RequestAction("UserService", "finishAchieve", theRequestContent, out webCallTable);
    }

    public void FinishTaskAction(object obj)
    {
        Hashtable valueTable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable theRequestContent = new Hashtable();

        theRequestContent.Add(0, valueTable["0"].ToString());
        AddToResponeInvoker(new ResponeHandle(FinishTaskRespone), valueTable["0"].ToString());
        Hashtable webCallTable;
        RequestAction("UserService", "finishTask", theRequestContent, out webCallTable);
    }

    public void RecieveAchievementGiftAction(object obj)//领成就礼品
    {
        Hashtable valueTable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable theRequestContent = new Hashtable();

        theRequestContent.Add(0, valueTable["0"].ToString());
        AddToResponeInvoker(new ResponeHandle(RecieveAchiGiftRespone), valueTable["0"].ToString());
        Hashtable webCallTable;
        RequestAction("UserService", "getAchievePrize", theRequestContent, out webCallTable);
    }

    public void DelTaskAction(object obj)
    {
        Hashtable valueTable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable theRequestContent = new Hashtable();

        theRequestContent.Add(0, valueTable["0"].ToString());
        AddToResponeInvoker(new ResponeHandle(DelTaskRespone), valueTable["0"].ToString());
        Hashtable webCallTable;
        RequestAction("UserService", "delUnfinishedTask", theRequestContent, out webCallTable);
    }

    private void DelTaskRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)//取消任务成功
        {
           
        }
    }

    private void RecieveAchiGiftRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)//领取成就成功
        {
            // The command runs before the event is raised, so listeners run after it.
            CollectAchiCommand theCollectAchiCommand = new CollectAchiCommand();
            theCollectAchiCommand.Execute(ItemID);
            ReturnRetErrorEventArgs theArgs = new ReturnRetErrorEventArgs();
            theArgs.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionRecieveAchievementGift.ToString(), theArgs);
        }
    }
    private void FinishTaskRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)//完成任务成功
        {
            
            try
            {
                // Marks the model's current TaskChoice as done, not the id echoed back in ItemID.
                // Exceptions are logged and swallowed here, so they do not reach the WwwRequest
                // coroutine that calls this handler.
                ObjectManager.MyTaskModel.TaskOK(ObjectManager.MyTaskModel.TaskChoice);
            }
            catch (Exception e)
            {

                CommonTrace.Log(e);
            }
        }
    }
    
    private void CompleteAchiRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)//完成成就成功
        {
            
            // Matches by text, so an AchiID of 12 matches ItemID "12". SingleOrDefault throws if
            // more than one entry matches.
            AchiData theData = ObjectManager.MyAchiModel.AchiList.SingleOrDefault((item) => item.AchiID.ToString() == ItemID);

            theData.IsAchieve = true;
            // The localized text has "{0}" replaced by the achievement's SimpleName.
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.AchiComplete_Name).Replace("{0}", theData.SimpleName));
            ReturnRetErrorEventArgs theArgs = new ReturnRetErrorEventArgs();
            theArgs.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionCompleteAchievement.ToString(), theArgs);
        }
    }
    #endregion

    /// <summary>
    /// AchiService subscribes to no events.
    /// </summary>
    protected override void RegisterEventHandler()
    {
    }
}
