/*
 * Reads PhyItemInfo.xml into a list of PhysicalItemConfigData, one record per row after row zero.
 * Each row supplies a preload count, integer speed additions, a float attenuation and move time,
 * an avatar name, a breakable flag and optional start and end points. All values are taken by
 * column name from XmlSpreadSheetReader.Output once ReadSheet has been given the file text.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

public class PhysicalItemConfigReaderRunTime
{
	private static readonly string RESOURCE_PHYSICAL_ITEM_CONFIG_FOLDER = "Resouce/PhysicalItemData/Res";

	public static List<PhysicalItemConfigData> PhysicalItemConfigPostprocess(bool isOnlyRead)
	{
		string ItemConfigPath = Path.Combine(RESOURCE_PHYSICAL_ITEM_CONFIG_FOLDER, "PhyItemInfo.xml");
        string ModuleNpcs = File.ReadAllText(ItemConfigPath);

        if (null == ModuleNpcs)
        {
            Debug.LogError("npc config file not exist");
            return null;
        }
        
        XmlSpreadSheetReader.ReadSheet(ModuleNpcs);
        Dictionary<string, object[]> output = XmlSpreadSheetReader.Output;

		string[] keys = XmlSpreadSheetReader.Keys;
		object[] columns = output[keys[0]];
		
		List<PhysicalItemConfigData> temp = new List<PhysicalItemConfigData>();

        for (int i = 0; i < columns.Length; i++)
        {
			if (0 == i)
			{
				continue;
			}
			
			PhysicalItemConfigData data = new PhysicalItemConfigData();
			

			data.ID  =  Convert.ToInt32(output["ID"][i]);
			data.PreLoadCount  =  Convert.ToInt32(output["PreLoadCount"][i]);
			data.SpeedAddX  =  Convert.ToInt32(output["SpeedAddX"][i]);
			data.SpeedAddY  =  Convert.ToInt32(output["SpeedAddY"][i]);
			data.SpeedAttenuation = float.Parse(output["SpeedAttenuation"][i].ToString());
			data.AvatarName = output["AvatarName"][i].ToString();
			// The cell is parsed as an integer and only 1 counts as breakable; 0 or 2 both give
			// false.
			data.Breakable = int.Parse(output["Breakable"][i].ToString()) == 1;
			data.MoveTime = float.Parse(output["MoveTime"][i].ToString());
			// A cell of exactly "0" means no point and leaves (0, 0, 0). Otherwise "2;3" gives (2,
			// 3, 0), because the two-value constructor sets z to zero.
			if(output["StartPoint"][i].ToString() != "0")
			{
				data.StartPoint = new Vector3(float.Parse(Regex.Split(output["StartPoint"][i].ToString(), ";")[0]), 
				                              float.Parse(Regex.Split(output["StartPoint"][i].ToString(), ";")[1]));				

			}
			else
			{
				data.StartPoint = new Vector3();
			}

			// EndPoint follows the same "0" or "x;y" rule as StartPoint.
			if(output["EndPoint"][i].ToString() != "0")
			{
				data.EndPoint = new Vector3(float.Parse(Regex.Split(output["EndPoint"][i].ToString(), ";")[0]), 
				                                 float.Parse(Regex.Split(output["EndPoint"][i].ToString(), ";")[1]));				
			}
			else
			{
				data.EndPoint = new Vector3();
			}
			temp.Add(data);
		}
		return temp;
	}
}
