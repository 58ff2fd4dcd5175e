/*
 * Lazily builds one shared instance holding parsed XML handlers, with the config handler created
 * first because its file lists decide which level and bonus handlers follow.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;


public class XMLData
{
private static XMLData _Instance;
public XMLHandler configXML;
public List<XMLHandler> gameLevelXMLs = new List<XMLHandler>();
public List<XMLHandler> bonusTimeXMLs = new List<XMLHandler>();



private XMLData()
{
configXML = new XMLHandler(true, false, string.Empty, 1);

XMLHandler newXMLFile;
// Config must already be loaded here, since its lists set these loop counts.
for (int i = 0; i < configXML.AllGameLevelFiles.Count; i++)
{
newXMLFile = new XMLHandler(false, false, configXML.AllGameLevelFiles[i].FileName, (int)configXML.AllGameLevelFiles[i].LevelDifficulty);
gameLevelXMLs.Add(newXMLFile);
}

for (int i = 0; i < configXML.AllBonusTimeFiles.Count; i++)
{
newXMLFile = new XMLHandler(false, false, configXML.AllBonusTimeFiles[i].FileName, configXML.MyDifficulty);
bonusTimeXMLs.Add(newXMLFile);
}
}

public static XMLData Instance
{
get
{
// All XML loading happens on the first access.
if (_Instance == null)
{
_Instance = new XMLData();
}
return _Instance;
}
}
}
