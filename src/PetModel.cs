/*
 * Holds one pet's bonus settings and item list and hands out item models the pet can drop.
 * InitData copies values from PetData and from the pet's config entry, and builds two parallel
 * lists: item ids and their matching values. GetItemModel then picks an index from the value list
 * and builds and initializes the matching item through ModelFactory. InitData must run before
 * GetItemModel, since it creates both lists.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PetModel : Model, IMyRender
{
    public const string ModelName = "Pet";

    Transform m_target;

    protected string m_avatarName;

    private int m_deltaTime; // pig间隔座秒数

    private int m_deltaLevel; // pig地图高度间隔

    /// <summary>
    ///     pig加分成数
    /// </summary>
    private int m_extraAdd;

    private int m_feverAdd; // fever加成百分比

    private int m_cloneNum; // pig克隆次数

    private float m_cloneTimePct; // pig克隆时间

    /// <summary>
    ///     帮助包（道具）装配组
    /// </summary>
    List<int> m_itemIDs;

    List<int> m_itemPros;

    ItemModel m_itemModel;

    public PetModel()
        : base()
    {
        m_modelName = ModelName;
    }

    /// <summary>
    ///     player对象
    /// </summary>
    protected Transform Target
    {
        get { return m_target; }
        set { m_target = value; }
    }

    /// <summary>
    ///     装配pig的模型文件名
    /// </summary>
    public string AvatarName
    {
        get { return m_avatarName; }
        set { m_avatarName = value; }
    }

    /// <summary>
    ///     秒数间隔//规定时间间隔
    /// </summary>
    public int DeltaTime
    {
        get { return m_deltaTime; }
        set { m_deltaTime = value; }
    }

    public int DeltaLevel
    {
        get { return m_deltaLevel; }
        set { m_deltaLevel = value; }
    }

    public int ExtraAdd
    {
        get { return m_extraAdd; }
        set { m_extraAdd = value; }
    }

    public int FeverAdd
    {
        get { return m_feverAdd; }
        set { m_feverAdd = value; }
    }

    public int CloneNum
    {
        get { return m_cloneNum; }
        set { m_cloneNum = value; }
    }

    public float CloneTimePct
    {
        get { return m_cloneTimePct; }
        set { m_cloneTimePct = value; }
    }
    /// <summary>
    ///     初始化pig，根据配表信息
    /// </summary>
    /// <param name="petData"></param>
    public void InitData(PetData petData)
    {
        PetConfigData pig = ConfigManager.Instance.GetPetByID(petData.PetID);
        m_avatarName = petData.AvatarName;
        m_cloneNum = petData.CloneNum;
        m_extraAdd = petData.ExtraAdd;
        // FeverAdd is cast to int, so any fractional part is dropped, e.g. 12.7 becomes 12.
        m_feverAdd = (int)petData.FeverAdd;
        m_deltaTime = pig.Interval;
        m_deltaLevel = pig.Floor;
        m_cloneTimePct = petData.CloneTimePct;
        m_itemIDs = new List<int>();
        m_itemPros = new List<int>();
        // Each config string is parsed with Convert.ToInt32, so a non-numeric entry throws
        // FormatException. The lists are rebuilt on every call rather than appended to.
        pig.ItemList.ApplyAllItem(delegate(string item) { m_itemIDs.Add(System.Convert.ToInt32(item)); });
        pig.ItemPro.ApplyAllItem(delegate(string item) { m_itemPros.Add(System.Convert.ToInt32(item)); });
    }

    /// <summary>
    ///     获取一个新的ItemModle
    /// </summary>
    public ItemModel GetItemModel()
    {
        // The index chosen from m_itemPros is reused in m_itemIDs, so both config lists must have
        // the same order and length.
        int index = CommonTools.GetRandomIndexByValue(m_itemPros);
        int itemID = m_itemIDs[index];
        ItemData data = new ItemData();
        data.ID = itemID;
        data.PosX = -10f;
        data.PosY = 10f;
        // The result is stored in m_itemModel and replaced on each call, so only the most recent
        // one is held.
        m_itemModel = ModelFactory.GetItemModelByID(itemID);
        m_itemModel.InitData(data);
        return m_itemModel;
    }
}
