/*
 * The level editor's XML files, kept in the folder 地图配置文件 beside the Assets folder (where
 * XMLFileCommand deletes them). The master file, LevelConfig.xml, lists the level files and the
 * bonus-time files. Each level has one file, <MyFileName>.xml, with a <Level> root holding one
 * element per list: the item lists (holes, coin groups, guides), written by NewSaveItemDatas, and
 * the physical items, written by SaveLandDatas. The level lists are written with XmlSerializer;
 * the scene objects kept in the data's Object fields are not written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class XMLHandler
{
    private const string ConfigFileName = "LevelConfig";

    private static Dictionary<string, XmlSerializer> m_serializers = new Dictionary<string, XmlSerializer>();

    public string MyFileName;
    public int MyDifficulty;

    // Master file: the level and bonus-time files.
    public List<MyXMLConfigFileData> AllGameLevelFiles = new List<MyXMLConfigFileData>();
    public List<MyXMLConfigFileData> AllBonusTimeFiles = new List<MyXMLConfigFileData>();

    // Level file: the pieces of one level.
    public List<PhysicalItemData> PhysicalItemsData = new List<PhysicalItemData>();
    public List<GainItemHoleData> GainItemHoleDatas = new List<GainItemHoleData>();
    public List<LetterItemHoleData> LetterItemHoleDatas = new List<LetterItemHoleData>();
    public List<ItemGroupData> CoinGroupItemHoleDatas = new List<ItemGroupData>();
    public List<NonTransfigurationItemHoleData> NonTransfigurationItemsDatas = new List<NonTransfigurationItemHoleData>();
    public List<TransfigurationItemHoleData> TransfigurationItemsDatas = new List<TransfigurationItemHoleData>();
    public List<ItemGuideData> GuideItemHoleDatas = new List<ItemGuideData>();

    private string m_filePath;

    /// <summary>
    /// isConfig opens the master file (fileName unused); otherwise the level file fileName. isNew
    /// starts a level with empty lists and writes its file at once, so that the entry the editor
    /// then adds to the master file names a file that exists.
    /// </summary>
    public XMLHandler(bool isConfig, bool isNew, string fileName, int difficulty)
    {
        MyFileName = fileName;
        MyDifficulty = difficulty;
        string folder = Path.Combine(Path.GetDirectoryName(Application.dataPath), "地图配置文件");
        m_filePath = Path.Combine(folder, (isConfig ? ConfigFileName : fileName) + ".xml");

        if (isConfig)
        {
            // Before the first level is made there is no master file: both lists start empty.
            if (File.Exists(m_filePath))
            {
                XmlElement root = Load().DocumentElement;
                AllGameLevelFiles = ReadFileList(root, "AllGameLevelFiles");
                AllBonusTimeFiles = ReadFileList(root, "AllBonusTimeFiles");
            }
        }
        else if (isNew)
        {
            NewSaveItemDatas();
            SaveLandDatas(PhysicalItemsData);
        }
        else
        {
            XmlElement root = Load().DocumentElement;
            PhysicalItemsData = ReadList<PhysicalItemData>(root, "PhysicalItemsData");
            GainItemHoleDatas = ReadList<GainItemHoleData>(root, "GainItemHoleDatas");
            LetterItemHoleDatas = ReadList<LetterItemHoleData>(root, "LetterItemHoleDatas");
            CoinGroupItemHoleDatas = ReadList<ItemGroupData>(root, "CoinGroupItemHoleDatas");
            NonTransfigurationItemsDatas = ReadList<NonTransfigurationItemHoleData>(root, "NonTransfigurationItemsDatas");
            TransfigurationItemsDatas = ReadList<TransfigurationItemHoleData>(root, "TransfigurationItemsDatas");
            GuideItemHoleDatas = ReadList<ItemGuideData>(root, "GuideItemHoleDatas");
        }
    }

    /// <summary>
    /// Writes the master file: the level and bonus-time file lists.
    /// </summary>
    public void SaveConfigMsg()
    {
        XmlDocument doc = new XmlDocument();
        XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("LevelConfig"));
        WriteFileList(root, "AllGameLevelFiles", AllGameLevelFiles);
        WriteFileList(root, "AllBonusTimeFiles", AllBonusTimeFiles);
        Save(doc);
    }

    /// <summary>
    /// Writes the level file anew with the item lists; the physical items follow with
    /// SaveLandDatas. False when the file could not be written.
    /// </summary>
    public bool NewSaveItemDatas()
    {
        try
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("Level"));
            WriteList(root, "GainItemHoleDatas", GainItemHoleDatas);
            WriteList(root, "LetterItemHoleDatas", LetterItemHoleDatas);
            WriteList(root, "CoinGroupItemHoleDatas", CoinGroupItemHoleDatas);
            WriteList(root, "NonTransfigurationItemsDatas", NonTransfigurationItemsDatas);
            WriteList(root, "TransfigurationItemsDatas", TransfigurationItemsDatas);
            WriteList(root, "GuideItemHoleDatas", GuideItemHoleDatas);
            Save(doc);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return false;
        }
    }

    /// <summary>
    /// Replaces the physical items in the level file. False when the file could not be read or
    /// written.
    /// </summary>
    public bool SaveLandDatas(List<PhysicalItemData> landDatas)
    {
        try
        {
            XmlDocument doc = Load();
            XmlElement root = doc.DocumentElement;
            XmlElement old = root["PhysicalItemsData"];
            if (old != null)
            {
                root.RemoveChild(old);
            }
            WriteList(root, "PhysicalItemsData", landDatas);
            Save(doc);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return false;
        }
    }

    private XmlDocument Load()
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(m_filePath);
        return doc;
    }

    private void Save(XmlDocument doc)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(m_filePath));
        doc.Save(m_filePath);
    }

    /// <summary>
    /// One <File> element per entry; the difficulty is kept as its number, since the editor makes
    /// difficulties by number (NewGameLevel names a level after it).
    /// </summary>
    private static List<MyXMLConfigFileData> ReadFileList(XmlElement root, string name)
    {
        List<MyXMLConfigFileData> list = new List<MyXMLConfigFileData>();
        XmlElement element = root[name];
        if (element != null)
        {
            foreach (XmlElement file in element.GetElementsByTagName("File"))
            {
                MyXMLConfigFileData data = new MyXMLConfigFileData();
                data.FileName = file.GetAttribute("FileName");
                data.FileDetail = file.GetAttribute("FileDetail");
                data.LevelDifficulty = (LevelDifficulty)int.Parse(file.GetAttribute("LevelDifficulty"));
                list.Add(data);
            }
        }
        return list;
    }

    private static void WriteFileList(XmlElement root, string name, List<MyXMLConfigFileData> list)
    {
        XmlElement element = (XmlElement)root.AppendChild(root.OwnerDocument.CreateElement(name));
        foreach (MyXMLConfigFileData data in list)
        {
            XmlElement file = (XmlElement)element.AppendChild(root.OwnerDocument.CreateElement("File"));
            file.SetAttribute("FileName", data.FileName);
            file.SetAttribute("FileDetail", data.FileDetail);
            file.SetAttribute("LevelDifficulty", ((int)data.LevelDifficulty).ToString());
        }
    }

    /// <summary>
    /// A list missing from the file reads as empty.
    /// </summary>
    private static List<T> ReadList<T>(XmlElement root, string name)
    {
        XmlElement element = root[name];
        if (element == null)
        {
            return new List<T>();
        }
        return (List<T>)GetSerializer(typeof(List<T>), name).Deserialize(new XmlNodeReader(element));
    }

    private static void WriteList<T>(XmlElement root, string name, List<T> list)
    {
        XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
        noNamespaces.Add(string.Empty, string.Empty);
        StringWriter text = new StringWriter();
        GetSerializer(typeof(List<T>), name).Serialize(text, list, noNamespaces);
        XmlDocument part = new XmlDocument();
        part.LoadXml(text.ToString());
        root.AppendChild(root.OwnerDocument.ImportNode(part.DocumentElement, true));
    }

    /// <summary>
    /// One serializer per list element name, made once: a serializer built with overrides is not
    /// cached by XmlSerializer itself.
    /// </summary>
    private static XmlSerializer GetSerializer(Type listType, string name)
    {
        XmlSerializer serializer;
        if (!m_serializers.TryGetValue(name, out serializer))
        {
            // The scene object of each piece lives only in the editor.
            XmlAttributes ignore = new XmlAttributes();
            ignore.XmlIgnore = true;
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            overrides.Add(typeof(PhysicalItemData), "Object", ignore);
            overrides.Add(typeof(GainItemHoleData), "Object", ignore);
            overrides.Add(typeof(LetterItemHoleData), "Object", ignore);
            overrides.Add(typeof(ItemGroupData), "Object", ignore);
            overrides.Add(typeof(NonTransfigurationItemHoleData), "Object", ignore);
            overrides.Add(typeof(TransfigurationItemHoleData), "Object", ignore);
            overrides.Add(typeof(ItemGuideData), "Object", ignore);

            serializer = new XmlSerializer(listType, overrides, null, new XmlRootAttribute(name), null);
            m_serializers[name] = serializer;
        }
        return serializer;
    }
}
