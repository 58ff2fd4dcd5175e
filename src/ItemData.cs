using System;

// 道具孔的数据基类
[System.Serializable]
public class ItemData 
{
    // 道具孔ID
    public int ID;
    // 道具孔X
    public float PosX;
    // 道具孔Y
    public float PosY;
    // 组号
    public int GroupNum;
    // 组内ID
    public int GroupInnerID;
}
