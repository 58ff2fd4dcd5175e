using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 更新好友列表
/// </summary>
public class UpdateFrdListCommand : Command
{
    public void Execute(Hashtable frdInfo)
    {
        // "friends" holds one table per friend (the player included); Convert gives 0 or "" for a
        // field the server leaves out.
        object[] frdList = ObjectConvertor<object>.Object2ListObject(HashHelper.GetHashtableObject(frdInfo, "friends"));
        List<FriendData> listData = new List<FriendData>();

        if (frdList != null)
        {
            foreach (object item in frdList)
            {
                Hashtable frd = ObjectConvertor<object>.Object2Hashtable(item);
                FriendData data = new FriendData();
                data.FriendID = Convert.ToString(frd["id"]);
                data.SNSID = Convert.ToString(frd["sns_id"]);
                data.Name = Convert.ToString(frd["nickname"]);
                data.PictureURL = Convert.ToString(frd["picture"]);
                data.Score = Convert.ToInt32(frd["score"]);
                data.BestLevel = Convert.ToInt32(frd["max_level"]);
                data.TotleExp = Convert.ToInt32(frd["exp"]);
                data.AvatarID = Convert.ToInt32(frd["avatar"]);
                data.CurrentPet = Convert.ToInt32(frd["pet"]);
                data.CurrentPetLevel = Convert.ToInt32(frd["pet_level"]);
                // 1 when the friend has sent me energy / when I have sent the friend energy.
                data.HasSendLifeToMe = Convert.ToInt32(frd["send_life"]) == 1;
                data.IHaveSendLifeToHim = Convert.ToInt32(frd["get_life"]) == 1;
                listData.Add(data);
            }
        }

        // Known friends are updated in place (every field, so the energy flags too) and new ones
        // appended; the rank view sorts the list when it redraws on this event.
        ObjectManager.MyFrdModel.UpdateFriendsList(listData);
        RaiseEvent(NotifyEventTypes.ActionGetGateServerFriendList.ToString(), null);
    }
}
