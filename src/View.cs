/*
 * Subscribes derived views to model attribute notifications, which the inherited notifier tracks
 * and removes when destroyed.
 */
using System;
using UnityEngine;

public abstract class View : ViewNotifier
{
    protected View() : base()
    {

    }

    protected void BindModel(Model m, string Attribute, NotifyManager.StandardDelegate fun)
    {
        // No separator is added: "Hero" plus "Hp" gives the key "HeroHp".
        AddEventHandler(m.GetModelName()+ Attribute, fun);
    }
    protected void UnBindModel(Model m, string Attribute, NotifyManager.StandardDelegate fun)
    {
        RemoveEventHandler(m.GetModelName() + Attribute, fun);
    }
}
