/*
 * Applies a finished avatar purchase to local data. It finds the avatar by ID in the package list
 * and marks it bought, then deducts its price in coins for pay type 3, or in diamonds for pay type
 * 1 unless IsRMB is set.
 */
using UnityEngine;

/// <summary>
/// 离子小子换装服务命令类
/// </summary>
public class BuyAvatarCommand : Command
{
    /// <summary>
    /// 成功后修改本地保存游戏数据。
    /// </summary>
    /// <param name="avatarID">选择的装扮ID</param>
    public void Execute(int avatarID, bool IsRMB)
    {
        // If no avatar matches the ID, this fresh AvatarData is what gets passed on.
        AvatarData theAvatar = new AvatarData();
        CommonTools.ApplyAllItem<AvatarData>(ObjectManager.MyPkgModel.AvatarList, delegate(AvatarData item) {
            if (avatarID == item.AvatarID)
            {
                theAvatar = item;
            }
        });
        
        ObjectManager.MyPkgModel.BuyAvatar(theAvatar);

        if (theAvatar.AvatarPayType == 3)
        {
            ObjectManager.MyPkgModel.DelCoin(theAvatar.AvatarPrice);
        }

        if (theAvatar.AvatarPayType == 1 && !IsRMB)
        {
            ObjectManager.MyPkgModel.DelDiamond(theAvatar.AvatarPrice);
        }
    }
}
