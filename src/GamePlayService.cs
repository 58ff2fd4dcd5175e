/*
 * Sends the gameplay calls for map fetch, pre-game setup, game over, pet choice, guide end,
 * property upgrade and server time, then applies each reply to models, scenes or the time scale.
 * Each Action builds a request Hashtable with integer keys, registers its private Respone handler
 * under a tag, and then calls RequestAction. Requests go to "UserService", except server time,
 * which goes to "InitService". The handlers work through ObjectManager models, SceneManager,
 * PlayerSetting and command objects, and most end by raising a NotifyEventTypes event.
 * GameOverRespone reads score and coin figures from MyMeldaraModel at the moment the reply is
 * handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayService : Service
{
    public GamePlayService()
    {
    }
    public void GetMapAction(object obj)
    {
        Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable2 = new Hashtable();
        hashtable2.Add(0, hashtable["0"].ToString());
        // The map request sends key "0" as a string and uses the same text as its tag.
        this.AddToResponeInvoker(new ResponeHandle(this.GetMapRespone), hashtable["0"].ToString());
        Hashtable hashtable3;
        base.RequestAction("UserService", "getMap", hashtable2, out hashtable3);
    }
    public void GamePrepareAction(object obj)
    {
        Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable2 = new Hashtable();
        List<int> list = new List<int>();
        // Key "0" holds JSON text. It is parsed to an object, turned into an int array and copied
        // into a List<int>, which is sent as the single request value while the raw JSON text
        // becomes the tag.
        object obj2 = JsonConvertor<object>.Json2Object(hashtable["0"].ToString());
        int[] array = ObjectConvertor<object>.Object2ListInt(obj2);
        for (int i = 0; i < array.Length; i++)
        {
            list.Add(array[i]);
        }
        hashtable2.Add(0, list);
        this.AddToResponeInvoker(new ResponeHandle(this.GamePrepareRespone), hashtable["0"].ToString());
        Hashtable hashtable3;
        base.RequestAction("UserService", "playGame", hashtable2, out hashtable3);
    }
    public void GameOverAction(object obj)
    {
        Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable2 = new Hashtable();
        // All six keys "0" to "5" must exist: a missing one yields null, and ToString throws
        // before the handler is registered.
        hashtable2.Add(0, hashtable["0"].ToString());
        hashtable2.Add(1, hashtable["1"].ToString());
        hashtable2.Add(2, hashtable["2"].ToString());
        hashtable2.Add(3, hashtable["3"].ToString());
        hashtable2.Add(4, hashtable["4"].ToString());
        hashtable2.Add(5, hashtable["5"].ToString());
        // The empty tag is enough because GameOverRespone never reads ItemID.
        this.AddToResponeInvoker(new ResponeHandle(this.GameOverRespone), string.Empty);
        Hashtable hashtable3;
        base.RequestAction("UserService", "gameOver", hashtable2, out hashtable3);
    }
    public void UsePetAction(object obj)
    {
        Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable2 = new Hashtable();
        hashtable2.Add(0, hashtable["0"].ToString());
        this.AddToResponeInvoker(new ResponeHandle(this.UsePetRespone), hashtable["0"].ToString());
        Hashtable hashtable3;
        base.RequestAction("UserService", "usePet", hashtable2, out hashtable3);
    }
    public void NewGuideEndAction(object obj)
    {
        Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable2 = new Hashtable();
        // No values are sent, but key "0" is still read for the tag, so it must be present.
        this.AddToResponeInvoker(new ResponeHandle(this.NewGuideEndRespone), hashtable["0"].ToString());
        Hashtable hashtable3;
        base.RequestAction("UserService", "newGuideEnd", hashtable2, out hashtable3);
    }
    public void GetServerTimeAction(object obj)
    {
        // obj is ignored; the request is empty and goes to "InitService" rather than
        // "UserService".
        Hashtable theHashtable = new Hashtable();
        this.AddToResponeInvoker(new ResponeHandle(this.GetServerTimeRespone), string.Empty);
        Hashtable hashtable;
        base.RequestAction("InitService", "serverTime", theHashtable, out hashtable);
    }
    public void UpgradePropertyAction(object obj)
    {
        Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable2 = new Hashtable();
        // Keys "0" and "1" are both sent as strings; only key "0" becomes the tag.
        hashtable2.Add(0, hashtable["0"].ToString());
        hashtable2.Add(1, hashtable["1"].ToString());
        this.AddToResponeInvoker(new ResponeHandle(this.UpgradePropertyRespone), hashtable["0"].ToString());
        Hashtable hashtable3;
        base.RequestAction("UserService", "upgradeProperty", hashtable2, out hashtable3);
    }
    /// <summary>
    /// Closes the loading notice first, then clears the guide flag and opens MainView on DaylyFever
    /// whatever the result, so the guide ends locally even when the server reports failure.
    /// </summary>
    private void NewGuideEndRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
        if (theType == RET_TYPE.SUCESS)
        {
            PlayerSetting.IsGuide = false;
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DaylyFever, UIGameOverSubStatus.Countting);
        }
        else
        {
            PlayerSetting.IsGuide = false;
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DaylyFever, UIGameOverSubStatus.Countting);
        }
    }
    private void GetMapRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The queue is emptied only on success and then refilled from the "info" list; on
            // failure the previous level ids stay.
            ObjectManager.MyPlanetModel.NetLevelIDs.Clear();
            CommonTools.ApplyAllItem<string>(ObjectConvertor<object>.Object2ListString(responeHashtable["info"]), delegate(string item)
            {
                // Entries of two characters or fewer are skipped, e.g. "12" is dropped and "101"
                // is queued, keeping list order.
                if (item.Length > 2)
                {
                    ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue(item);
                }
            });
        }
    }
    private void UpgradePropertyRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
            returnRetErrorEventArgs.RetType = theType;
            // Only a successful reply raises ActionUpdateProperty; the reply contents are not
            // applied here.
            base.RaiseEvent(NotifyEventTypes.ActionUpdateProperty.ToString(), returnRetErrorEventArgs);
        }
    }
    private void GetServerTimeRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
            returnRetErrorEventArgs.RetType = theType;
            // The reply table is not read; listeners only learn that the call succeeded.
            base.RaiseEvent(NotifyEventTypes.ActionGetServerTime.ToString(), returnRetErrorEventArgs);
        }
    }
    private void UsePetRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                // The tag is passed to ChoosePetCommand; an exception there is logged and
                // swallowed, so the handler returns normally.
                new ChoosePetCommand().Execute(ItemID);
            }
            catch (Exception ex)
            {
                Common.CommonTrace.Log(ex);
            }
        }
    }
    private void GameOverRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The "exp" and "coin" values from the reply are divided by 100, so "150" becomes 1.5.
            // The level factor is Level × 0.5 × 0.01, so level 10 gives 0.05. Score, coin and
            // PosLevel come from the local MyMeldaraModel, and "taskPrize" is parsed as an int.
            new SettleCommand().Execute(ObjectManager.MyMeldaraModel.Score, ObjectManager.MyMeldaraModel.Coin, ObjectManager.MyMeldaraModel.PosLevel, float.Parse(responeHashtable["exp"].ToString()) / 100f, float.Parse(responeHashtable["coin"].ToString()) / 100f, (float)ObjectManager.MyPkgModel.Level * 0.5f * 0.01f, int.Parse(responeHashtable["taskPrize"].ToString()));
            // Settlement runs before the jumping state is left and before ActionGameOver is
            // raised.
            new ExitJumpingCommand().Execute();
            ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
            returnRetErrorEventArgs.RetType = theType;
            base.RaiseEvent(NotifyEventTypes.ActionGameOver.ToString(), returnRetErrorEventArgs);
        }
        else
        {
            // On failure nothing is settled: the loading notice with pet is closed, the game
            // returns to OutsideScene and the main view opens on Ready.
            SceneManager.UINotice(UINoticeStatus.CloseLoadingWithPet, string.Empty, string.Empty);
            GameManager.Instance.GotoState(GameManager.GameState.OutsideScene);
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        }
        // The time scale is reset to 1 on both paths, as long as nothing above threw.
        Time.timeScale = 1f;
    }

    private void GamePrepareRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The "diamond" amount from the reply is deducted locally only on success.
            ObjectManager.MyPkgModel.DelDiamond(int.Parse(responeHashtable["diamond"].ToString()));
        }
        ReturnRetErrorEventArgs returnRetErrorEventArgs = new ReturnRetErrorEventArgs();
        returnRetErrorEventArgs.RetType = theType;
        // ActionGameReady is raised on failure too. RetType and the echoed ItemID let listeners
        // tell which request it answers and whether it worked.
        returnRetErrorEventArgs.ItemID = ItemID;
        base.RaiseEvent(NotifyEventTypes.ActionGameReady.ToString(), returnRetErrorEventArgs);
    }
    protected override void RegisterEventHandler()
    {
    }
}
