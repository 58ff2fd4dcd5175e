/*
 * Takes network results queued on NetWorkInvoker and routes each one by its service name and then
 * its action name. Update handles at most one item per frame. Do picks a per-service switch for
 * "SnsService", "InitService" or "UserService". Each switch matches action names exactly and
 * case-sensitively, including the names AchiService sends, such as "finishAchieve" and
 * "finishTask". Services or actions not listed fall through with no effect.
 */
using System;
using GameNet.GameNetData;
using UnityEngine;


public class UnityInvoker : View
{
    void Update()
    {
        // Only the first item is handled each frame, so five queued results take five frames.
        if (NetWorkInvoker.Instance.Works.Count > 0)
        {
            Do(NetWorkInvoker.Instance.Works[0]);
            // Do runs before RemoveAt, so the item stays at index 0 while it is being handled.
            NetWorkInvoker.Instance.Works.RemoveAt(0);
        }
    }
    void Do(NetRETWorks _NetRETWorks)
    {

        // The service string must match a case exactly; "userService" would match nothing.
        switch (_NetRETWorks.Service)
        {

            case "SnsService":
                SwitchSnsServiceAction(_NetRETWorks);
                break;
            case "InitService":
                SwitchInitServiceAction(_NetRETWorks);
                break;
            case "UserService":
                SwitchUserServiceAction(_NetRETWorks);
                break;
        }
    }

    void SwitchSnsServiceAction(NetRETWorks _NetRETWorks)
    {
        switch (_NetRETWorks.Action)
        {
            case "login":

                break;
            case "getFriendList":

                break;
            case "getWorldRank":
                break;
            case "submitScore":
                break;
        }
    }

    /// <summary>
    /// The case labels are the action strings sent in the "action" form field, for example
    /// "getAchievePrize" from RecieveAchievementGiftAction.
    /// </summary>
    void SwitchUserServiceAction(NetRETWorks _NetRETWorks)
    {
        switch (_NetRETWorks.Action)
        {
            case "chargeStar":
                break;
            case "buyLife":

                break;
            case "buyCoin":
                break;
            case "checkOrder":
                break;
            case "playGame":
                break;
            case "getAchievePrize":
                break;
            case "finishAchieve":
                break;
            case "exchangeAvatar":
                break;
            case "useAvatar":
                break;
            case "clearMsg":
                break;
            case "buyAndUseItem":
                break;
            case "upgradeProperty":
                break;
            case "sendMsg":
                break;
            case "buyAvatar":
                break;
            case "gameOver":
                break;
            case "buyItem":
                break;
            case "loadMsg":
                break;
            case "sendLife":
                break;
            case "loadReciver":
                break;
            case "reciveLife":
                break;
            case "loadSender":
                break;
            case "buyAndUpgradeProperty":
                break;
            case "finishTask":
                break;
            case "usePet":
                break;
        }
    }

    void SwitchInitServiceAction(NetRETWorks _NetRETWorks)
    {
        switch (_NetRETWorks.Action)
        {
            case "loginGame":
              
                break;
            case "serverTime":
                break;

        }
    }
}
