/*
 * Physical brick needing Value hits to break, plus attached friend data.
 */
using UnityEngine;

public class BreakableLineData : PhysicalItemData
{
    //所需的破坏次数
    public int Value;

    public FriendData FrdData;
}
