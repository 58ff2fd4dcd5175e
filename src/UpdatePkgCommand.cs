/*
 * Builds the local package from the server's user info table. It reads the pets, boost, avatar and
 * player sub-tables and several counters, and lets the package model initialize from the whole
 * table. It then sets the player settings, adds the owned avatars, pets and boosts, and stores the
 * rescue counters on the state object. Scalar keys such as user.id, jointimes, letter,
 * letterSocial, lucky, luckyTimes, newGuide and loginPrize are parsed directly and must be
 * present, while any of the four sub-tables may be missing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UpdatePkgCommand : Command
{
    public void Execute(Hashtable userInfo)
    {
        Hashtable petsTable = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "pets"));
        Hashtable boostsTable = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "boost"));
        Hashtable avatarsTable = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "avatar"));
        Hashtable playerTable = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "player"));

        int userID = int.Parse(ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "user"))["id"].ToString());
        int joinTimeCount = int.Parse(HashHelper.GetHashtableObject(userInfo, "jointimes").ToString());
        int messageCount = int.Parse(HashHelper.GetHashtableObject(userInfo, "letter").ToString());
        int frdMessageCount = int.Parse(HashHelper.GetHashtableObject(userInfo, "letterSocial").ToString());
        int helpLuckyCoins = int.Parse(HashHelper.GetHashtableObject(userInfo, "lucky").ToString());
        int luckyTimes = int.Parse(HashHelper.GetHashtableObject(userInfo, "luckyTimes").ToString());

        // InitData receives the full table before the avatar, pet and boost entries below are
        // added, so those additions come after whatever it sets up.
        ObjectManager.MyPkgModel.InitData(userInfo);
        ObjectManager.MyPkgModel.MessageCount = messageCount;
        ObjectManager.MyPkgModel.FrdMessageCount = frdMessageCount;
        PlayerSetting.GameID = userID.ToString();
        PlayerSetting.LoginTimes = joinTimeCount;
        // Only the string "1" counts as true for these two flags.
        PlayerSetting.IsGuide = HashHelper.GetHashtableObject(userInfo, "newGuide").ToString() == "1";
        PlayerSetting.IsGetDaylyPrize = HashHelper.GetHashtableObject(userInfo, "loginPrize").ToString() == "1";

        if (avatarsTable != null)
        {
            foreach (DictionaryEntry de in avatarsTable)
            {
                AvatarData avatarData = AvatarDataFactory.GetAvatarDataByID(int.Parse(de.Key.ToString()));
                if (avatarData != null)
                {                    
                    // Every avatar listed is owned; the value "1" also marks it as in use, and any
                    // other value clears that mark.
                    avatarData.IsOwn = true;
                    if (de.Value.ToString() == "1")
                    {
                        avatarData.IsUsing = true;
                    }
                    else
                    {
                        avatarData.IsUsing = false;
                    }
                    ObjectManager.MyPkgModel.AddAvatar(avatarData);
                }
            }
        }

        if (petsTable != null)
        {
            foreach (DictionaryEntry de in petsTable)
            {
                string petID = de.Key.ToString();
                // lvAndUse holds the level and then the in-use flag; for example, ["3","1"] adds
                // the pet at level 3 and marks it as in use.
                string[] petLV = ObjectConvertor<object>.Object2Hashtable(de.Value)["lvAndUse"].Object2Array();
                PetData petData = PackageFactory.GetPetData(int.Parse(petID), int.Parse(petLV[0]));
                if (petData != null)
                { 
                    // IsUsing is only ever set to true here, so otherwise the pet keeps the
                    // factory's value.
                    if (int.Parse(petLV[1]) == 1)
                    {
                        petData.IsUsing = true;
                    }
                    ObjectManager.MyPkgModel.AddPet(petData);
                }
            }
        }

        // Starts with one boost for each configured item, each with count 0, so boosts missing
        // from the server table still appear with none owned.
        List<BoostData> BoostDataList = new List<BoostData>();

        CommonTools.ApplyAllItem<BoostItemConfigData>(BoostItemConfigDataReader.DataList, delegate(BoostItemConfigData item) {
            BoostDataList.Add(PackageFactory.GetBoostData(item.ID, 0));
        });
        

        if (boostsTable != null)
        {
            foreach (DictionaryEntry de in boostsTable)
            {
                // SingleOrDefault throws if two configured boosts share an ID; server IDs that are
                // not in the config are skipped.
                BoostData tempBoost = BoostDataList.SingleOrDefault(item => item.ID == int.Parse(de.Key.ToString()));
                if (tempBoost != null)
                {
                    tempBoost.OwnCount = int.Parse(de.Value.ToString());
                }                
            }
        }
        // The whole list, zero-count boosts included, is handed to the model.
        ObjectManager.MyPkgModel.UpdateBoostData(BoostDataList);


        // The rescue counters change only when the player table is present; otherwise the state
        // object keeps its earlier values.
        if (playerTable != null)
        {
            int rescueleftTimes = int.Parse(playerTable["rescueleftTimes"].ToString());
            int rescueCoinCount = int.Parse(playerTable["getLuckyToday"].ToString());
            StateObject.Instance.RescueLeftCount = rescueleftTimes;
            StateObject.Instance.RescueCoinCount = rescueCoinCount;
        }
    }
}
