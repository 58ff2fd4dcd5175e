/*
 * Builds an achievement record from the achievement config row with the given ID. The config's
 * match type chooses between a threshold and a counting subclass, and the running count is seeded
 * from AchiModel for three log types.
 */
using System;
using System.Linq;


public class AchiDataFactory
{
    public AchiDataFactory()
	{
	}

    public static AchiData GetAchiDataByID(int id)
    {
        AchiData achiData;

        AchiConfigDataBase achiDB   = ConfigManager.Instance.AchiDB;
        // First throws if no config row has this ID, so the ID must exist in the table.
        AchiConfigData     data     = achiDB._dataTable.First((item) => item.ID == id);

        // Only the exact string "Compare" yields the threshold variant; any other match type gets
        // the counting variant.
        if(data.MatchType == "Compare")
        {
            achiData = new AchiCountData();
        }
        else
        {
            achiData = new AchiTimesData();
        }

        achiData.AchiID              = id;
        achiData.Name                = data.Name;
        achiData.Description         = data.Des;
        // The record type string must name a LogRecordTypes member exactly, or Enum.Parse throws.
        achiData.LogType        = (LogRecordTypes)Enum.Parse(typeof(LogRecordTypes), data.RecordType);
        achiData.CountNeed           = data.CountNeed;
        achiData.RewardDiamonds      = data.Reward;
        achiData.SimpleName = data.SimpleName;
        
        // Carries totals AchiModel already holds into the new record's running count.
        switch (achiData.LogType)
        {
            case LogRecordTypes.GetCoin:
                (achiData as AchiTimesData).CountCurrent = AchiModel.CollectCoins;
                break;
            case LogRecordTypes.GetEnterFever:
                (achiData as AchiTimesData).CountCurrent = AchiModel.EnterfeverTimes;
                break;
            case LogRecordTypes.GetClear:
                (achiData as AchiTimesData).CountCurrent = AchiModel.ClearTimes;
                break;
        }

        return achiData;
    }

}
