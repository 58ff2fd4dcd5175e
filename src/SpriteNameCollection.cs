/*
 * Holds two public sprite-name constants, each tagged with its view class.
 */
using UnityEngine;


public class SpriteNameCollection
{
    public const string m_pRoomRankInUIView_spName = "";       //PRoomRankInUIView.cs
    public const string m_bulletMenuView_spName = "";       //BulletMenuView.cs
}
