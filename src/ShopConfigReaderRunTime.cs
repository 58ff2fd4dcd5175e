/*
 * Reads the shop catalogue from a spreadsheet XML file at a fixed relative path and hands its text
 * to XmlSpreadSheetReader. It then builds one ShopConfigData per data row, looking up each field
 * by column header.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

// 由于资源路径的改变需要程序员修改一下这个文件.
public class ShopConfigReaderRunTime
{
    // 物理道具数据路径
    private static readonly string RESOURCE_PHYSICAL_ITEM_CONFIG_FOLDER = "Resouce/ShopData/Res";

    /// <summary>
    /// Columns are looked up by header text, so each name here must match a sheet header exactly or
    /// the dictionary indexer throws KeyNotFoundException. The relative path resolves against the
    /// process working directory.
    /// </summary>
    public static List<ShopConfigData> ShopConfigPostprocess(bool isOnlyRead)
    {
            string newPath = System.IO.Path.Combine(RESOURCE_PHYSICAL_ITEM_CONFIG_FOLDER, "ShopInfo.xml");

            string xmlText = null;
            if (File.Exists(newPath))
            {
                xmlText = File.ReadAllText(newPath);
            }
            if (xmlText == null)
            {
                Debug.LogError("npc config file not exist");
                return null;
            }
            XmlSpreadSheetReader.ReadSheet(xmlText);
            // Output and Keys are static results left by ReadSheet, so they must be read right
            // after that call, before any other sheet is parsed.
            Dictionary<string, object[]> listdict = XmlSpreadSheetReader.Output;
            string[] keysPointer = XmlSpreadSheetReader.Keys;
            // you can get each list by its header key
            object[] allIDList = listdict[keysPointer[0]]; // ID only couldn't group.

            List<ShopConfigData> result = new List<ShopConfigData>();
            // The first column's length sets the row count, and every other column is indexed with
            // the same i, so columns must be at least as long.
            for (int i = 0; i < allIDList.Length; i++)
            {
                // Index 0 of each column is skipped, so a first column with 5 entries yields 4
                // records.
                if (i == 0)
                    continue;

                ShopConfigData data = new ShopConfigData();
                data.GoodsID = listdict["GoodsID"][i].ToString();
                data.GoodsName = listdict["GoodsName"][i].ToString();

                // Convert.ToInt32 throws FormatException on non-numeric cell text and returns 0
                // for a null cell.
                data.GoodsType = Convert.ToInt32(listdict["GoodsType"][i]);
                data.GoodsNum = Convert.ToInt32(listdict["GoodsNum"][i]);

                data.StoreType = Convert.ToInt32(listdict["StoreType"][i]);
                data.PayType = Convert.ToInt32(listdict["PayType"][i]);
                data.price = Convert.ToInt32(listdict["Price"][i]);

                data.des = listdict["Des"][i].ToString();
                data.IconName = listdict["IconName"][i].ToString();

                result.Add(data);

            }

            return result;

    }
}
