/*
 * Serializable row for one shop good: string ID, name, integer type, quantity, store and pay type
 * codes, price, description and icon.
 */
using System;

using UnityEngine;

[System.Serializable]
public class ShopConfigData
{
    public string GoodsID;
    public string GoodsName;
    public int GoodsType;
    public int GoodsNum;
    public int StoreType;
    public int PayType;
    public int price;
    public string des;
    public string IconName;
}
