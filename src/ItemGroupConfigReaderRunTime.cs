/*
 * Reads ItemGroupInfo.xml into a list of ItemGroupConfigData, one record per row after row zero.
 * Each row gives an ID, a name, two corner points stored as "x;y" text and any number of child
 * positions. All of these come by column name from XmlSpreadSheetReader.Output.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

public class ItemGroupConfigReaderRunTime
{
	private static readonly string RESOURCE_ITEM_CONFIG_FOLDER = "Resouce/ItemGroupData/Res";

	public static List<ItemGroupConfigData> ItemConfigPostprocess(bool isOnlyRead)
	{
		string ItemConfigPath = Path.Combine(RESOURCE_ITEM_CONFIG_FOLDER, "ItemGroupInfo.xml");
        string ModuleNpcs = File.ReadAllText(ItemConfigPath);

        if (null == ModuleNpcs)
        {
            Debug.LogError("npc config file not exist");
            return null;
        }
        
        // ReadSheet sets the static Output and Keys read just below, so it must run before them.
        XmlSpreadSheetReader.ReadSheet(ModuleNpcs);
        Dictionary<string, object[]> output = XmlSpreadSheetReader.Output;

		string[] keys = XmlSpreadSheetReader.Keys;
		object[] columns = output[keys[0]];
		
		List<ItemGroupConfigData> temp = new List<ItemGroupConfigData>();

        for (int i = 0; i < columns.Length; i++)
        {
			if (0 == i)
			{
				continue;
			}
			
			ItemGroupConfigData data = new ItemGroupConfigData();
			

			data.ID  =  Convert.ToInt32(output["ID"][i]);
			data.Name = output["Name"][i].ToString();
			// The length column holds the top-left corner and the width column the bottom-right:
			// "1.5;2" becomes (1.5, 2).
			data.TopLeftPoint = new Vector2(float.Parse(Regex.Split(output["length"][i].ToString(), ";")[0]), float.Parse(Regex.Split(output["length"][i].ToString(), ";")[1]));
			data.BottomRightPoint = new Vector2(float.Parse(Regex.Split(output["width"][i].ToString(), ";")[0]), float.Parse(Regex.Split(output["width"][i].ToString(), ";")[1]));
			data.ChildrenPos = new List<Vector3>();
			string children = output["Children"][i].ToString();
			// Children holds entries split by "/", each written "z;x;y" with z first as an
			// integer: "3;0.5;1/4;2;-1" gives (0.5, 1, 3) and (2, -1, 4).
			string[] childrenSplit = Regex.Split(children, "/", RegexOptions.IgnoreCase);
			foreach (string child in childrenSplit)
			{
				Vector3 pos;
				pos = new Vector3();
				string[] childrensplit = Regex.Split(child, ";", RegexOptions.IgnoreCase);
				pos.z = Convert.ToInt32(childrensplit[0]);
				pos.x = float.Parse(childrensplit[1]);
				pos.y = float.Parse(childrensplit[2]);
				data.ChildrenPos.Add(pos);
			}
			
			temp.Add(data);
		}
		return temp;
	}
}
