/*
 * Reads PetInfo.xml into a list of PetConfigData, skipping row zero and building one record per
 * later row. ID, interval and quality are converted to integers, and names and remark are kept as
 * text. The ItemPro and ItemList cells stay as string arrays split on ";".
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

public class PetConfigReaderRunTime
{
	private static readonly string RESOURCE_CONFIG_FOLDER = "Resouce/PetData/Res";

	private static List<PetConfigData> ConfigPostprocess()
	{
		string ItemConfigPath = Path.Combine(RESOURCE_CONFIG_FOLDER, "PetInfo.xml");
        string ModuleNpcs = File.ReadAllText(ItemConfigPath);

        if (null == ModuleNpcs)
        {
            Debug.LogError("npc config file not exist");
            return null;
        }
        
        XmlSpreadSheetReader.ReadSheet(ModuleNpcs);
        Dictionary<string, object[]> output = XmlSpreadSheetReader.Output;

		string[] keys = XmlSpreadSheetReader.Keys;
		// The row count comes from the first key's column.
		object[] columns = output[keys[0]];
		
		List<PetConfigData> temp = new List<PetConfigData>();

        for (int i = 0; i < columns.Length; i++)
        {
			if (0 == i)
			{
				continue;
			}
			
			PetConfigData data = new PetConfigData();
			
			data.ID  =  Convert.ToInt32(output["ID"][i]);
			data.Interval  =  Convert.ToInt32(output["Interval"][i]);
			// No number parsing happens here: "10;20;70" becomes the three strings "10", "20" and
			// "70", and a cell without ";" gives a one-element array.
			data.ItemPro = Regex.Split(output["ItemPro"][i].ToString(), ";", RegexOptions.IgnoreCase);
			data.ItemList = Regex.Split(output["ItemList"][i].ToString(), ";", RegexOptions.IgnoreCase);
			
			data.IconName = output["IconName"][i].ToString();
			data.AvatarName = output["AvatarName"][i].ToString();
			data.Name = output["Name"][i].ToString();
			data.Remark = output["Remark"][i].ToString();
			data.Quality = Convert.ToInt32(output["Quality"][i]);
			temp.Add(data);
		}
		return temp;
	}
}
