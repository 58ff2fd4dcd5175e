/*
 * Reads ItemInfo.xml from the item resource folder into a list of ItemConfigData, one record per
 * row after row zero. The file text goes to XmlSpreadSheetReader, whose static Output is indexed
 * by column name and then row. Each row becomes one record with integer speeds, value and duration
 * plus an avatar name.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ItemConfigReaderRunTime
{
	private static readonly string RESOURCE_ITEM_CONFIG_FOLDER = "Resouce/ItemData/Res";

	public static List<ItemConfigData> ItemConfigPostprocess(bool isOnlyRead)
	{
		string ItemConfigPath = Path.Combine(RESOURCE_ITEM_CONFIG_FOLDER, "ItemInfo.xml");
        string ModuleNpcs = File.ReadAllText(ItemConfigPath);

        if (null == ModuleNpcs)
        {
            Debug.LogError("npc config file not exist");
            return null;
        }
        
        XmlSpreadSheetReader.ReadSheet(ModuleNpcs);
        Dictionary<string, object[]> output = XmlSpreadSheetReader.Output;

		string[] keys = XmlSpreadSheetReader.Keys;
		// The first key's column length sets the row count, so every named column read below needs
		// at least that many cells.
		object[] columns = output[keys[0]];
		
		List<ItemConfigData> temp = new List<ItemConfigData>();

        for (int i = 0; i < columns.Length; i++)
        {
			if (0 == i)
			{
				continue;
			}
			
			ItemConfigData data = new ItemConfigData();
			
			data.ID  =  Convert.ToInt32(output["ID"][i]);
			data.SpeedX  =  Convert.ToInt32(output["SpeedX"][i]);
			data.SpeedY  =  Convert.ToInt32(output["SpeedY"][i]);
			data.CoinValue = Convert.ToInt32(output["Value"][i]);
			data.Duration = Convert.ToInt32(output["Duration"][i]);
			data.AvatarName = output["AvatarName"][i].ToString();
			temp.Add(data);
		}
		return temp;
	}
}
