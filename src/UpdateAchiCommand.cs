/*
 * Loads achievement state from the server's user info. It copies three counters from the user
 * table into static AchiModel fields, then builds an AchiData for each achievement ID and sets its
 * achieved and collected flags from the status code.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class UpdateAchiCommand : Command
{
    public void Execute(Hashtable userInfo)
    {
        Hashtable achiesTable = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "achieve"));
        Hashtable userTable = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "user"));

        // Convert.ToInt32 turns a null entry into 0 rather than throwing.
        AchiModel.CollectCoins = Convert.ToInt32(userTable["getCoins"]);
        AchiModel.EnterfeverTimes = Convert.ToInt32(userTable["feverTimes"]);
        AchiModel.ClearTimes = Convert.ToInt32(userTable["clear"]);

        
        if (achiesTable != null)
        {
            List<AchiData> achiDataList = new List<AchiData>();

            foreach (DictionaryEntry de in achiesTable)
            {
                // IDs for which the factory returns null are skipped.
                AchiData achiData = AchiDataFactory.GetAchiDataByID(int.Parse(de.Key.ToString()));

                if (achiData != null)
                {
                    // Status codes: "0" means neither achieved nor collected, "1" achieved only,
                    // and "2" achieved and collected; any other value keeps the factory's
                    // defaults.
                    if (de.Value.ToString() == "0")
                    {
                        achiData.IsAchieve = false;
                        achiData.IsCollect = false;
                    }
                    else if (de.Value.ToString() == "1")
                    {
                        achiData.IsAchieve = true;
                        achiData.IsCollect = false;
                    }
                    else if (de.Value.ToString() == "2")
                    {
                        achiData.IsAchieve = true;
                        achiData.IsCollect = true;
                    }

                    achiDataList.Add(achiData);
                    
                    // This runs inside the loop with a growing list, so three entries hand the
                    // model lists of one, two and then three items.
                    ObjectManager.MyAchiModel.UpdateAchi(achiDataList);
                }
            }
        }
    }
}
