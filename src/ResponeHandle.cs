/*
 * Queues network work so it can be run from a frame loop. ResponeInvoker is a lazily created
 * singleton owning two queues, Requests and Responses, and each add locks its queue.
 * ResponeInvoker.DO drains Responses and calls each handler. RequestInvoker.DO drains the same
 * instance's Requests and runs each handler either on the calling thread or on a new thread.
 * UnityInvokeRunScript calls both DO methods every frame.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using GameNet.GameNetData;



public class ResponeInvoker
{
    private static ResponeInvoker instance;
    /// <summary>
    /// Created on first access, with no lock around creation.
    /// </summary>
    public static ResponeInvoker Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ResponeInvoker();
            }
            return instance;
        }
    }

    public Queue<RequestHandlerData> Requests { get; set; }
    public Queue<ResponeHandlerData> Responses { get; set; }
    ResponeInvoker()
    {
        Requests = new Queue<RequestHandlerData>();
        Responses = new Queue<ResponeHandlerData>();
    }
    /// <summary>
    /// Stores the handler with its item id, result type and table so that DO can call it later with
    /// those same values.
    /// </summary>
    public void AddToResponeItem(ResponeHandle aResponeHandle, string ItemId, RET_TYPE retType,Hashtable requestHT)
    {
        ResponeHandlerData data = new ResponeHandlerData();
        data.ResponeHandle = aResponeHandle;
        data.NetRET = retType;
        data.ItemID = ItemId;
        data.RequestHT = requestHT;
        lock (Responses)
        {
            Responses.Enqueue(data);
        }
    }
    public void AddToRequestItem(StartThread aStartThread, ParameterizedThreadStart aServerRequestHandle, object values)
    {
        RequestHandlerData data = new RequestHandlerData();
        data.StartThread = aStartThread;
        data.RequestHandle = aServerRequestHandle;
        data.Values = values;
        lock (Requests)
        {
            Requests.Enqueue(data);
        }
    }

    public void DO()
    {
        while (true)
        {
            ResponeHandlerData anItem;
            // The lock is held only while checking and dequeuing. The handler runs outside it, so
            // it can enqueue new responses, and those are drained in the same call.
            lock (ResponeInvoker.Instance.Responses)
            {
                if (ResponeInvoker.Instance.Responses.Count == 0) break;
                anItem = ResponeInvoker.Instance.Responses.Dequeue();
            }
           
            // An item with no handler is still removed from the queue.
            if (anItem.ResponeHandle != null)
            {
                anItem.ResponeHandle(anItem.ItemID, anItem.RequestHT, anItem.NetRET);
            }
        }
    }

}

public class RequestInvoker
{
    private static RequestInvoker instance;
    public static RequestInvoker Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RequestInvoker();
            }
            return instance;
        }
    }
    RequestInvoker()
    {
    }

    public void DO()
    {
        while (true)
        {
            RequestHandlerData anItem;
            // Requests are stored on ResponeInvoker, not on this class, so both invokers depend on
            // ResponeInvoker.Instance.
            lock (ResponeInvoker.Instance.Requests)
            {
                if (ResponeInvoker.Instance.Requests.Count == 0) break;
                anItem = ResponeInvoker.Instance.Requests.Dequeue();
            }
            // SelfThread runs the handler inline on the thread calling DO; any other value starts
            // one new thread per item.
            if (anItem.StartThread == StartThread.SelfThread)
            {
                if (anItem.RequestHandle != null)
                {
                    anItem.RequestHandle(anItem.Values);
                }
            }
            else
            {
                if (anItem.RequestHandle != null)
                {
                    new System.Threading.Thread(anItem.RequestHandle).Start(anItem.Values);
                }
            }
        }

    }

}
