/*
 * Acts as the one shared controller of the level editor. It holds the master list of level and
 * bonus files and the one level that is open, builds scene objects from that level's data, adds,
 * copies, deletes and renumbers pieces, and totals expected rewards. Every editing call works
 * through gameLevelXML, so a level must first be opened with LoadGameLevel, NewGameLevel or
 * NewBonusTime before any placement, total or save call. Each placed piece lives twice: as a data
 * entry in one of the handler's lists and as the GameObject kept in that entry's Object field, and
 * the create, delete and destroy methods change both sides together. The kind of a piece is read
 * from digits 2–3 of its numeric ID, so 2003001 is routed by "03" and 1007019 by "07". Level edits
 * reach disk through SaveGameLevelFile, and file-list changes through configXML.SaveConfigMsg.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JsonFx.Json;

/// <summary>
/// Lazily created singleton: the private constructor and the Instance property make every caller
/// share one configXML, one open level and one copy of the cached item tables until DestroyMe drops
/// it.
/// </summary>
public class XMLFileCommand  {
	#region 单例&&构造函数
	/// <summary>
	/// Backing field for Instance; DestroyMe sets it back to null so that the next access builds a
	/// fresh instance.
	/// </summary>
	private static XMLFileCommand _Instance;
	/// <summary>
	/// Parent folder of Application.dataPath plus a fixed subfolder, where level files are kept.
	/// For a dataPath of C:/proj/Assets the cut length is 14 - 1 - 6 = 7, which keeps C:/proj, and
	/// the subfolder and a slash follow. DeleAGameLevel deletes name.xml inside this folder.
	/// </summary>
	private String Path =  Application.dataPath.Substring(0,Application.dataPath.Length-1-System.IO.Path.GetFileName(Application.dataPath).Length)+"/地图配置文件/";
	/// <summary>
	/// Same parent folder with only a trailing slash, so the report written by ExtraLevelDatas
	/// lands beside the Assets folder, not inside it.
	/// </summary>
	private String Path2 = Application.dataPath.Substring(0,Application.dataPath.Length-1-System.IO.Path.GetFileName(Application.dataPath).Length)+"/";
	//总体配置文件
	public XMLHandler configXML = null;
	//单个关卡配置文件
	public XMLHandler gameLevelXML = null;
	//物体配置表
	private List<ItemConfigData> m_itemConfigDatas= ItemConfigReaderRunTime.ItemConfigPostprocess(true);
	//物体组合配置表
	private List<ItemGroupConfigData> m_groupConfigDatas = ItemGroupConfigReaderRunTime.ItemConfigPostprocess(true);
	/// <summary>
	/// Reads the master config once per instance. gameLevelXML stays null until a level is opened,
	/// so placement, total and save calls made before that throw on the null handler.
	/// </summary>
	private XMLFileCommand() {
		// The first flag is true only here, for the master file; every per-level handler in this
		// class passes false.
		configXML = new XMLHandler(true,false,string.Empty,1);//读取总体配置文件
		gameLevelXML = null;
	}
	public static XMLFileCommand Instance{
		get{
			// Created on first access, which also runs the field initializers that read the item
			// and group tables into m_itemConfigDatas and m_groupConfigDatas.
			if(_Instance == null)
			{
				_Instance = new XMLFileCommand();
			}
			return _Instance;
		}
	}
	#endregion


	//读取关卡
	public void LoadGameLevel(string fileName,int D)
	{
		// The handler is replaced before CreateObjects because that method reads every list from
		// gameLevelXML. Objects of a level opened earlier stay in the scene; DestroyMe is the
		// method here that removes them.
		gameLevelXML = new XMLHandler(false,false,fileName,D);
		//读取配置文件
		CreateObjects();
	}
	//写入各关卡的分数和金币数值
	public void ExtraLevelDatas()
	{
		// One report line is built per file, and all lines are written together at the end.
		string theText = string.Empty;
		float score = 0;
		float coin = 0;
		XMLHandler theOpenLevel = gameLevelXML;
		
		// Each listed level is loaded in turn into gameLevelXML; the handler that was open before
		// is put back before the report is written.
		for (int j = 0; j < configXML.AllGameLevelFiles.Count; j++) {
			// The stored LevelDifficulty enum is passed on as its int value.
			gameLevelXML = new XMLHandler(false,false,configXML.AllGameLevelFiles[j].FileName,(int)configXML.AllGameLevelFiles[j].LevelDifficulty);
			// Both totals restart for each file, so each line holds only that file's values.
			coin = 0;
			score = 0;
			// Only coin groups are counted. Every group ID must exist in the group table and every
			// child ID in the item table, because a missing match makes SingleOrDefault return
			// null and the next member access throws.
			for(int i =0;i<gameLevelXML.CoinGroupItemHoleDatas.Count;i++)
			{
				ItemGroupConfigData theItemData = m_groupConfigDatas.SingleOrDefault(item=>item.ID == gameLevelXML.CoinGroupItemHoleDatas[i].ID );
				
				// The z component of each ChildrenPos entry holds the child's item ID, and it is
				// compared as text with each config ID.
				for(int k = 0;k<theItemData.ChildrenPos.Count;k++)
				{
					ItemConfigData theItemConfigData = m_itemConfigDatas.SingleOrDefault(item=>item.ID.ToString() == theItemData.ChildrenPos[k].z.ToString() );
					// Children with 04 in digits 2–3 add their CoinValue to the first column. For
					// example, a group with child 2004001 (CoinValue 5) and child 2003001
					// (CoinValue 2) adds 5 here and 2 in the second pass.
					if(theItemConfigData.ID.ToString().Substring(2,2) =="04" )
					{
						score += theItemConfigData.CoinValue ;
					}
				}
			}
			// A second pass over the same groups collects the 03 children into coin.
			for(int i =0;i<gameLevelXML.CoinGroupItemHoleDatas.Count;i++)
			{
				ItemGroupConfigData theItemData = m_groupConfigDatas.SingleOrDefault(item=>item.ID == gameLevelXML.CoinGroupItemHoleDatas[i].ID );
				
				for(int k = 0;k<theItemData.ChildrenPos.Count;k++)
				{
					ItemConfigData theItemConfigData = m_itemConfigDatas.SingleOrDefault(item=>item.ID.ToString() == theItemData.ChildrenPos[k].z.ToString() );
					if(theItemConfigData.ID.ToString().Substring(2,2) =="03" )
					{
						coin += theItemConfigData.CoinValue ;
					}
				}
			}
			// Line layout: file name, two spaces, the 04 total, one space, the 03 total, then
			// CRLF, for example 10303  5 2.
			theText += gameLevelXML.MyFileName+"  "+score.ToString()+" "+coin.ToString()+"\r\n";
		
		}
		// Bonus files get the same two-pass count and are listed after all level files.
		for (int j = 0; j < configXML.AllBonusTimeFiles.Count; j++) {
			gameLevelXML = new XMLHandler(false,false,configXML.AllBonusTimeFiles[j].FileName,(int)configXML.AllBonusTimeFiles[j].LevelDifficulty);
			coin = 0;
			score = 0;
			for(int i =0;i<gameLevelXML.CoinGroupItemHoleDatas.Count;i++)
			{
				ItemGroupConfigData theItemData = m_groupConfigDatas.SingleOrDefault(item=>item.ID == gameLevelXML.CoinGroupItemHoleDatas[i].ID );
				
				for(int k = 0;k<theItemData.ChildrenPos.Count;k++)
				{
					ItemConfigData theItemConfigData = m_itemConfigDatas.SingleOrDefault(item=>item.ID.ToString() == theItemData.ChildrenPos[k].z.ToString() );
					if(theItemConfigData.ID.ToString().Substring(2,2) =="04" )
					{
						score += theItemConfigData.CoinValue ;
					}
				}
			}
			for(int i =0;i<gameLevelXML.CoinGroupItemHoleDatas.Count;i++)
			{
				ItemGroupConfigData theItemData = m_groupConfigDatas.SingleOrDefault(item=>item.ID == gameLevelXML.CoinGroupItemHoleDatas[i].ID );
				
				for(int k = 0;k<theItemData.ChildrenPos.Count;k++)
				{
					ItemConfigData theItemConfigData = m_itemConfigDatas.SingleOrDefault(item=>item.ID.ToString() == theItemData.ChildrenPos[k].z.ToString() );
					if(theItemConfigData.ID.ToString().Substring(2,2) =="03" )
					{
						coin += theItemConfigData.CoinValue ;
					}
				}
			}
			theText += gameLevelXML.MyFileName+"  "+score.ToString()+" "+coin.ToString()+"\r\n";
			
		}
		gameLevelXML = theOpenLevel;
		// With append false, any earlier report is overwritten. WriteLine adds one more line break
		// after the last CRLF.
		StreamWriter sw = new StreamWriter(Path2+"LevelDatas.txt", false);
		sw.WriteLine(theText);
		sw.Close();
	}
	#region 重要功能,主要是编辑器的功能和文件操作
	//清除所以的普通物体,普通物体改变计算会比较复杂,编辑相关物体时要重新计算孔改回去
	public void ClearAllNormalItemHole()
	{
		// Only the scene objects are destroyed. The data entries stay in GainItemHoleDatas, with
		// Object pointing at a destroyed object, and Destroy takes effect at the end of the frame.
		for(int i =0;i<gameLevelXML.GainItemHoleDatas.Count;i++)
		{
			if(gameLevelXML.GainItemHoleDatas[i].Object != null)
				GameObject.Destroy(gameLevelXML.GainItemHoleDatas[i].Object);
		}
	}
	/// <summary>
	/// Fills a grid of 16 rows by 5 columns, starting at pos and going right and down, with new
	/// score, coin or exp holes. Each cell is rolled against theHole's three category odds.
	/// </summary>
	public void AutoCreateNormalItemHole(GainItemHoleData theHole,Vector3 pos)
	{
		// The old gain-hole objects are destroyed first, and the new entries are appended after
		// the old ones in the list.
		ClearAllNormalItemHole();
		// Column step; five columns span pos.x to pos.x + 86.4.
		float theWidth = 21.6f;
		// Row step downward; sixteen rows span pos.y to pos.y - 360.
		float theHight = 24;
		//创建改动数据
		GainItemHoleData theGainItemData = new GainItemHoleData();
		// Template passed to every CreateAnItem call. Its tier odds are copied from theHole once,
		// while its three category odds are overwritten before each call; CreateAnItem copies the
		// values into a new entry, so each hole keeps the values it was given.
		theGainItemData.ScoreOdd = theHole.ScoreOdd;
		theGainItemData.CoinOdd = theHole.CoinOdd;
		theGainItemData.ExpOdd = theHole.ExpOdd;
		// New tier objects, so the template shares no tier object with theHole.
		theGainItemData.ExpOdds = new ExpOddData();
		theGainItemData.ScoreOdds = new ScoreOddData();
		theGainItemData.CoinOdds = new CoinOddData();
		theGainItemData.ScoreOdds.OddScore5 = theHole.ScoreOdds.OddScore5;
		theGainItemData.ScoreOdds.OddScore10 = theHole.ScoreOdds.OddScore10;
		theGainItemData.ScoreOdds.OddScore25 = theHole.ScoreOdds.OddScore25;
		theGainItemData.ScoreOdds.OddScore35 = theHole.ScoreOdds.OddScore35;
		theGainItemData.ScoreOdds.OddScore50 = theHole.ScoreOdds.OddScore50;
		theGainItemData.ScoreOdds.OddScore100 = theHole.ScoreOdds.OddScore100;
		theGainItemData.CoinOdds.OddCoin5 = theHole.CoinOdds.OddCoin5;
		theGainItemData.CoinOdds.OddCoin10 = theHole.CoinOdds.OddCoin10;
		theGainItemData.CoinOdds.OddCoin25 = theHole.CoinOdds.OddCoin25;
		theGainItemData.CoinOdds.OddCoin35 = theHole.CoinOdds.OddCoin35;
		theGainItemData.CoinOdds.OddCoin50 = theHole.CoinOdds.OddCoin50;
		theGainItemData.CoinOdds.OddCoin100 = theHole.CoinOdds.OddCoin100;
		theGainItemData.ExpOdds.OddExp5 = theHole.ExpOdds.OddExp5;
		theGainItemData.ExpOdds.OddExp10 = theHole.ExpOdds.OddExp10;
		theGainItemData.ExpOdds.OddExp25 = theHole.ExpOdds.OddExp25;
		theGainItemData.ExpOdds.OddExp35 = theHole.ExpOdds.OddExp35;
		theGainItemData.ExpOdds.OddExp50 = theHole.ExpOdds.OddExp50;
		theGainItemData.ExpOdds.OddExp100 = theHole.ExpOdds.OddExp100;
		// Empty GameObject used only to carry a position: CreateAnItem copies its position into
		// each new hole.
		GameObject theWantObject = new GameObject();
		// Working copy of the position, so pos keeps the grid origin and x can be reset after each
		// row.
		Vector3 theVector = new Vector3(pos.x,pos.y,pos.z);
		for(int j = 0 ;j<16;j++)
		{
			for(int i = 0 ;i<5;i++)
			{
				theWantObject.transform.position = theVector;
				// Integer roll from 0 to 99; Random.Range with int arguments leaves out the upper
				// bound.
				int oddToNumber = UnityEngine.Random.Range(0,100);
				// The thresholds add up. With ScoreOdd 0.3, CoinOdd 0.2 and ExpOdd 0.1, rolls 0–29
				// make a score hole, 30–49 a coin hole, 50–59 an exp hole, and 60–99 leave the
				// cell empty. Each odds string must parse as a float, or float.Parse throws.
				if(oddToNumber<float.Parse(theHole.ScoreOdd)*100)
				{
					// The new hole gets all of its own category: that odd is set to 1.0 and the
					// other two to 0, so it can yield only that reward.
					theGainItemData.ScoreOdd = "1.0";
					theGainItemData.CoinOdd = "0";
					theGainItemData.ExpOdd = "0";
					CreateAnItem(2003001,theWantObject,theGainItemData);
				}
				else if(oddToNumber<float.Parse(theHole.ScoreOdd)*100 + float.Parse(theHole.CoinOdd)*100)
				{
					theGainItemData.ScoreOdd = "0";
					theGainItemData.CoinOdd = "1.0";
					theGainItemData.ExpOdd = "0";
					CreateAnItem(2004001,theWantObject,theGainItemData);
				}
				else if(oddToNumber<float.Parse(theHole.ScoreOdd)*100 + float.Parse(theHole.CoinOdd)*100 + float.Parse(theHole.ExpOdd)*100)
				{
					theGainItemData.ScoreOdd = "0";
					theGainItemData.CoinOdd = "0";
					theGainItemData.ExpOdd = "1.0";
					CreateAnItem(2005001,theWantObject,theGainItemData);
				}
				else
				{

				}
				// Moves one column on whether or not the cell got a hole, so empty cells still
				// keep the grid spacing.
				theVector.x += theWidth;
			}
			// Starts the next row one step lower, with x back at the origin.
			theVector.y -= theHight;
			theVector.x = pos.x;
		}
		GameObject.Destroy(theWantObject);
	}
	//计算全体的总价,有误差
	public float AllScore()
	{
		// Expected score of the open level. Each gain hole adds its ScoreOdd times a weighted sum
		// of its tier odds, and each coin group adds the CoinValue of its 03 children.
		float Count = 0;
		for(int i =0;i<gameLevelXML.GainItemHoleDatas.Count;i++)
		{
			// The weights here are 5, 10, 15, 25, 50 and 100 for the tiers named 5, 10, 25, 35, 50
			// and 100. For example, ScoreOdd 0.5 with OddScore5 0.4, OddScore10 0.6 and the rest 0
			// gives 0.5 × (2 + 6) = 4.
			Count += float.Parse(gameLevelXML.GainItemHoleDatas[i].ScoreOdd)*(float.Parse(gameLevelXML.GainItemHoleDatas[i].ScoreOdds.OddScore5)*5+float.Parse(gameLevelXML.GainItemHoleDatas[i].ScoreOdds.OddScore10)*(float)10+float.Parse(gameLevelXML.GainItemHoleDatas[i].ScoreOdds.OddScore25)*(float)15+float.Parse(gameLevelXML.GainItemHoleDatas[i].ScoreOdds.OddScore35)*(float)25+float.Parse(gameLevelXML.GainItemHoleDatas[i].ScoreOdds.OddScore50)*(float)50+float.Parse(gameLevelXML.GainItemHoleDatas[i].ScoreOdds.OddScore100)*(float)100);
		}

		// The group part has the same rule as ExtraLevelDatas: every group and child ID must be
		// found in its table, or the null result throws.
		for(int i =0;i<gameLevelXML.CoinGroupItemHoleDatas.Count;i++)
		{
			ItemGroupConfigData theItemData = m_groupConfigDatas.SingleOrDefault(item=>item.ID == gameLevelXML.CoinGroupItemHoleDatas[i].ID );
			
			for(int k = 0;k<theItemData.ChildrenPos.Count;k++)
			{
				ItemConfigData theItemConfigData = m_itemConfigDatas.SingleOrDefault(item=>item.ID.ToString() == theItemData.ChildrenPos[k].z.ToString() );
				// In this total, children with 03 in digits 2–3 count toward score.
				if(theItemConfigData.ID.ToString().Substring(2,2) =="03" )
				{
					Count += theItemConfigData.CoinValue ;
				}
			}
		}
		return Count;
	}
	//计算全体的金币数目
	public float AllCoin()
	{
		// Expected coin of the open level, from gain holes and from coin-group children.
		float Count = 0;
		for(int i =0;i<gameLevelXML.GainItemHoleDatas.Count;i++)
		{
			// Only the 5 and 10 coin tiers count, weighted 1 and 10, and the result is multiplied
			// by 4. For example, CoinOdd 0.5, OddCoin5 0.6 and OddCoin10 0.4 give 0.5 × (0.6 + 4)
			// × 4 = 9.2.
			Count += float.Parse(gameLevelXML.GainItemHoleDatas[i].CoinOdd)*(float.Parse(gameLevelXML.GainItemHoleDatas[i].CoinOdds.OddCoin5)*1+float.Parse(gameLevelXML.GainItemHoleDatas[i].CoinOdds.OddCoin10)*10)*4;
		}
		for(int i =0;i<gameLevelXML.CoinGroupItemHoleDatas.Count;i++)
		{
			ItemGroupConfigData theItemData = m_groupConfigDatas.SingleOrDefault(item=>item.ID == gameLevelXML.CoinGroupItemHoleDatas[i].ID );

			for(int k = 0;k<theItemData.ChildrenPos.Count;k++)
			{
				ItemConfigData theItemConfigData = m_itemConfigDatas.SingleOrDefault(item=>item.ID.ToString() == theItemData.ChildrenPos[k].z.ToString() );
				// In this total, children with 04 in digits 2–3 count toward coin.
				if(theItemConfigData.ID.ToString().Substring(2,2) =="04" )
				{
					Count += theItemConfigData.CoinValue ;
				}
			}
		}
		return Count;
	}
	//计算全体的经验数目
	public float AllExp()
	{
		// Expected experience: only gain holes count, and coin groups add nothing.
		float Count = 0;
		for(int i =0;i<gameLevelXML.GainItemHoleDatas.Count;i++)
		{
			// Each hole's ExpOdd is summed alone, with no tier weights, so three holes at the
			// default 0.01 give 0.03.
			Count += float.Parse(gameLevelXML.GainItemHoleDatas[i].ExpOdd);
		}
		return Count;
	}
	//排序配置文件的关卡
	public void SortConfigGameLevels()
	{
		// Bubble sort by the numeric value of FileName. Each pass walks from the end to the front
		// and swaps neighbours that are out of order, so after pass i the i+1 smallest names sit
		// at the front. Every name in this list must parse as an int, or int.Parse throws.
		for(int i = 0;i<configXML.AllGameLevelFiles.Count;i++)
		{
			for(int j = configXML.AllGameLevelFiles.Count-1;j>0;j--)
			{
				// The names are compared as integers, so the order follows the number and not the
				// text.
				if(int.Parse(configXML.AllGameLevelFiles[j].FileName)<int.Parse(configXML.AllGameLevelFiles[j-1].FileName))
				{
					// Swaps through a temporary. The list is changed in place, so configXML keeps
					// the new order the next time it saves.
					MyXMLConfigFileData theValue = configXML.AllGameLevelFiles[j-1];
					configXML.AllGameLevelFiles[j-1] = configXML.AllGameLevelFiles[j];
					configXML.AllGameLevelFiles[j] = theValue;
				}
			}
		}
	}
	/// <summary>
	/// Removes the first entry whose FileName equals name, saves the master config, then deletes
	/// name.xml from the level folder.
	/// </summary>
	public void DeleAGameLevel(string name,int diddiculty)
	{
		// Only level files are searched. If no entry has the name, the list is left as it is, but
		// the config is still saved and the delete is still attempted.
		for(int i =0;i<configXML.AllGameLevelFiles.Count;i++)
		{
			if(configXML.AllGameLevelFiles[i].FileName == name)
			{
				configXML.AllGameLevelFiles.Remove(configXML.AllGameLevelFiles[i]);
				// Stops right after Remove, because removing shifts later entries and only the
				// first match should go.
				break;
			}
		}
		//保存关卡配置
		configXML.SaveConfigMsg();
		//文件也删除
		File.Delete(System.IO.Path.Combine(Path,name+".xml"));
	}
	//改变关卡的难度
	public void SetLevelDifficulty(string fileName,LevelDifficulty difficulty)
	{
		// SingleOrDefault returns null when no entry has that name, which then throws here, and it
		// throws itself when two entries share the name. The change is saved at once.
		configXML.AllGameLevelFiles.SingleOrDefault(P=>P.FileName==fileName ).LevelDifficulty = difficulty;
		configXML.SaveConfigMsg();
	}
	//产生新的游戏关卡,在配置文件中增加关卡
	public void NewGameLevel(LevelDifficulty d,string detail)
	{
		// FileNumber starts at 1, so the first level of a difficulty is numbered 01.
		int FileNumber = 1;
		string theName = string.Empty;

		// Sorting first puts the names in numeric order, so the loop below can look for the first
		// gap in the numbering.
		SortConfigGameLevels();
		//为了容错,能够在有删除的情况下能够有最适合的命名方式

		for(int i =0;i<configXML.AllGameLevelFiles.Count;i++)
		{
			// For each entry of difficulty d, the two digits at positions 3–4 of its name are
			// compared with FileNumber, which is one past the count of such entries seen so far.
			// Example with difficulty-3 levels 10301, 10302 and 10304: the first two match, so
			// FileNumber climbs to 3; then the 04 is greater than 3, so the loop stops with
			// FileNumber 3, filling the gap as 10303.
			if(configXML.AllGameLevelFiles[i].LevelDifficulty == d)
			{
				// Logs the two digits being compared.
				Debug.Log(configXML.AllGameLevelFiles[i].FileName.Substring(3,2));
				if((int.Parse(configXML.AllGameLevelFiles[i].FileName.Substring(3,2))>FileNumber))
				{
					break;
				}
				// No gap before this entry, so the next number is one past it.
				FileNumber ++;
			}
		}
		//关卡命名，1关卡难度数数值（二位）关卡数值数.配置文件
		if((int)d>=10)
		{
			// A difficulty of 10 or more already has two digits. With d = 12 and FileNumber 5 the
			// name is 1 + 12 + 05 = 11205; with FileNumber 12 it is 11212.
			if(FileNumber >=10)
				theName = "1"+((int)d).ToString()+FileNumber.ToString();
			else
				theName = "1"+((int)d).ToString()+"0"+FileNumber.ToString();
		}
		else
		{
			// A single-digit difficulty gets a 0 first. With d = 3 the name is 10303 for
			// FileNumber 3 and 10312 for FileNumber 12.
			if(FileNumber >=10)
				theName = "10"+((int)d).ToString()+FileNumber.ToString();
			else
				theName = "10"+((int)d).ToString()+"0"+FileNumber.ToString();
		}
		// Opens a fresh handler under the new name. The handler gets configXML.MyDifficulty, while
		// d is stored in the config entry below.
		gameLevelXML = new XMLHandler(false,true,theName,configXML.MyDifficulty);
		//创建新关卡的配置信息，在总配置文件中增加记录
		MyXMLConfigFileData configData = new MyXMLConfigFileData();
		configData.FileName = theName;
		configData.LevelDifficulty = d;
		configData.FileDetail = detail;
		// Appended at the end. The list is sorted again only on the next NewGameLevel.
		configXML.AllGameLevelFiles.Add(configData);
		configXML.SaveConfigMsg();
	}
	public void NewBonusTime()
	{
		// Bonus names are numbered from the current count, so with two bonus files the new one is
		// BonusTime3. The count is read both here and for the entry below before the Add, so the
		// handler and the entry get the same name.
		gameLevelXML = new XMLHandler(false,true,"BonusTime"+(configXML.AllBonusTimeFiles.Count+1).ToString(),1);
		//创建新关卡的配置信息，在总配置文件中增加记录
		MyXMLConfigFileData configData = new MyXMLConfigFileData();
		configData.FileName = "BonusTime"+(configXML.AllBonusTimeFiles.Count+1).ToString();
		configData.FileDetail = string.Empty;
		// Bonus entries always get D1 and an empty detail.
		configData.LevelDifficulty = LevelDifficulty.D1;
		configXML.AllBonusTimeFiles.Add(configData);
		configXML.SaveConfigMsg();
	}

	/// <summary>
	/// Writes the item lists first and the physical items second. The second write is attempted
	/// only if the first returns true, and the method returns true only when both succeed.
	/// </summary>
	public bool SaveGameLevelFile()
	{
		if(gameLevelXML.NewSaveItemDatas())
		{
			if(gameLevelXML.SaveLandDatas(gameLevelXML.PhysicalItemsData))
				return true;
			else
				return false;
		}
		return false;
	}
	//寻找已经存在的相同名字的文件
	public bool IsExistTheFile(string fileName)
	{
		// Exact, case-sensitive match against level file names only; bonus file names are not
		// checked.
		for(int i =0;i<configXML.AllGameLevelFiles.Count;i++)
		{
			if(fileName == configXML.AllGameLevelFiles[i].FileName)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Builds a scene object for every entry of the open level and stores it in that entry's Object
	/// field. The item, group and physical tables are read fresh on each call, not taken from the
	/// cached fields.
	/// </summary>
	public void CreateObjects()
	{
		List<ItemConfigData> ConfigDatas = ItemConfigReaderRunTime.ItemConfigPostprocess(true);
		
		List<PhysicalItemConfigData> physicalItemConfigDatas =PhysicalItemConfigReaderRunTime.PhysicalItemConfigPostprocess(true) ;
		
		for(int i =0;i<gameLevelXML.TransfigurationItemsDatas.Count;i++)
		{
			GameObject theObject;
			// An ID found in the item table gets the prefab for its hole kind. Any other ID,
			// including 0, gets the Land1 placeholder.
			if(ConfigDatas.FirstOrDefault(P=>P.ID == gameLevelXML.TransfigurationItemsDatas[i].ID)!=null)
			{
				//障碍物体
				theObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Holes/NormalItemHole"));
			}
			else//空余位置
			{
				theObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Land1"));
			}
			// The name reads item:<type>   :   <GroupInnerID>, where the type is MyItemType cast
			// from digits 2–3 of the ID (2006001 gives value 6). An entry with ID 0 is named
			// emptyItem instead.
			if(gameLevelXML.TransfigurationItemsDatas[i].ID!=0)
				theObject.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.TransfigurationItemsDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.TransfigurationItemsDatas[i].GroupInnerID;
			else
				theObject.name = "item:emptyItem   :   "+gameLevelXML.TransfigurationItemsDatas[i].GroupInnerID;
			// Holes sit at z = 20, and physical items below sit at z = 50, so the two sets stay on
			// separate depths.
			theObject.transform.position = new Vector3(gameLevelXML.TransfigurationItemsDatas[i].PosX,gameLevelXML.TransfigurationItemsDatas[i].PosY,20);
			gameLevelXML.TransfigurationItemsDatas[i].Object = theObject;
		}
		// Non-transfiguration entries are built the same way, with the EffectHole prefab.
		for(int i =0;i<gameLevelXML.NonTransfigurationItemsDatas.Count;i++)
		{
			GameObject theObject;
			if(ConfigDatas.FirstOrDefault(P=>P.ID == gameLevelXML.NonTransfigurationItemsDatas[i].ID)!=null)
			{
				//障碍物体
				theObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Holes/EffectHole"));
			}
			else//空余位置
			{
				theObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Land1"));
			}
			if(gameLevelXML.NonTransfigurationItemsDatas[i].ID!=0)
				theObject.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.NonTransfigurationItemsDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.NonTransfigurationItemsDatas[i].GroupInnerID;
			else
				theObject.name = "item:emptyItem   :   "+gameLevelXML.NonTransfigurationItemsDatas[i].GroupInnerID;
			theObject.transform.position = new Vector3(gameLevelXML.NonTransfigurationItemsDatas[i].PosX,gameLevelXML.NonTransfigurationItemsDatas[i].PosY,20);
			gameLevelXML.NonTransfigurationItemsDatas[i].Object = theObject;
		}
		// Letter entries make the same prefab choice; both branches name and place the object the
		// same way.
		for(int i =0;i<gameLevelXML.LetterItemHoleDatas.Count;i++)
		{
			
			if(ConfigDatas.FirstOrDefault(P=>P.ID == gameLevelXML.LetterItemHoleDatas[i].ID)!=null)
			{
				GameObject theObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Holes/LetterHole"));
				if(gameLevelXML.LetterItemHoleDatas[i].ID!=0)
					theObject.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.LetterItemHoleDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.LetterItemHoleDatas[i].GroupInnerID;
				else
					theObject.name = "item:emptyItem   :   "+gameLevelXML.LetterItemHoleDatas[i].GroupInnerID;
				theObject.transform.position = new Vector3(gameLevelXML.LetterItemHoleDatas[i].PosX,gameLevelXML.LetterItemHoleDatas[i].PosY,20);
				gameLevelXML.LetterItemHoleDatas[i].Object = theObject;
			}
			else
			{
				GameObject theObject = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Land1")); 
				if(gameLevelXML.LetterItemHoleDatas[i].ID!=0)
					theObject.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.LetterItemHoleDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.LetterItemHoleDatas[i].GroupInnerID;
				else
					theObject.name = "item:emptyItem   :   "+gameLevelXML.LetterItemHoleDatas[i].GroupInnerID;
				theObject.transform.position = new Vector3(gameLevelXML.LetterItemHoleDatas[i].PosX,gameLevelXML.LetterItemHoleDatas[i].PosY,20);
				gameLevelXML.LetterItemHoleDatas[i].Object = theObject;
			}
		}
		// Gain entries are built the same way, with the GainHole prefab.
		for(int i =0;i<gameLevelXML.GainItemHoleDatas.Count;i++)
		{
			GameObject theObject;
			if(ConfigDatas.FirstOrDefault(P=>P.ID == gameLevelXML.GainItemHoleDatas[i].ID)!=null)
			{
				//障碍物体
				theObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Holes/GainHole"));
			}
			else//空余位置
			{
				theObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Land1"));
			}
			if(gameLevelXML.GainItemHoleDatas[i].ID!=0)
				theObject.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.GainItemHoleDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.GainItemHoleDatas[i].GroupInnerID;
			else
				theObject.name = "item:emptyItem   :   "+gameLevelXML.GainItemHoleDatas[i].GroupInnerID;
			theObject.transform.position = new Vector3(gameLevelXML.GainItemHoleDatas[i].PosX,gameLevelXML.GainItemHoleDatas[i].PosY,20);
			gameLevelXML.GainItemHoleDatas[i].Object = theObject;
		}
		for(int i =0;i<gameLevelXML.GuideItemHoleDatas.Count;i++)
		{
			GameObject theObject;
			// The guide prefab is loaded from the config's AvatarName under PhyItems, so Data is
			// used only when the ID was found.
			ItemConfigData Data = ConfigDatas.SingleOrDefault(item=>item.ID == gameLevelXML.GuideItemHoleDatas[i].ID );
			if(ConfigDatas.FirstOrDefault(P=>P.ID == gameLevelXML.GuideItemHoleDatas[i].ID)!=null)
			{
				
				//障碍物体
				theObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/PhyItems/"+Data.AvatarName));
			}
			else//空余位置
			{
				theObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Land1"));
			}
			if(gameLevelXML.GuideItemHoleDatas[i].ID!=0)
				theObject.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.GuideItemHoleDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.GuideItemHoleDatas[i].GroupInnerID;
			else
				theObject.name = "item:emptyItem   :   "+gameLevelXML.GuideItemHoleDatas[i].GroupInnerID;
			theObject.transform.position = new Vector3(gameLevelXML.GuideItemHoleDatas[i].PosX,gameLevelXML.GuideItemHoleDatas[i].PosY,20);
			gameLevelXML.GuideItemHoleDatas[i].Object = theObject;
		}
		// Group table for coin groups. An entry whose ID is not in it is skipped, and its Object
		// stays unset.
		List<ItemGroupConfigData> groupConfigDatas = ItemGroupConfigReaderRunTime.ItemConfigPostprocess(true);
		for(int i =0;i<gameLevelXML.CoinGroupItemHoleDatas.Count;i++)
		{
			ItemGroupConfigData theItemData = groupConfigDatas.SingleOrDefault(item=>item.ID == gameLevelXML.CoinGroupItemHoleDatas[i].ID );

			if(theItemData != null)
			{
				GameObject newObj = (GameObject)MonoBehaviour.Instantiate((GameObject)Resources.Load("Prefabs/Holes/CoinGroup"));
				//初始化金币组
				Transform newObjTran = newObj.transform;
				if(gameLevelXML.CoinGroupItemHoleDatas[i].ID!=0)
					newObj.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.CoinGroupItemHoleDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.CoinGroupItemHoleDatas[i].GroupInnerID;
				else
					newObj.name = "item:emptyItem   :   "+gameLevelXML.CoinGroupItemHoleDatas[i].GroupInnerID;
				newObjTran.position = new Vector3(gameLevelXML.CoinGroupItemHoleDatas[i].PosX,gameLevelXML.CoinGroupItemHoleDatas[i].PosY,20);
				// Scale is reset to 1 before children are attached, so their local offsets are in
				// world units.
				newObjTran.localScale = new Vector3(1,1,1);
				//配置子物体
				for(int j =0;j<theItemData.ChildrenPos.Count;j++)
				{
					// Each ChildrenPos entry describes one child: x and y are its offsets, and z
					// is its item ID.
					ItemIDAndPos theItem = new ItemIDAndPos();
					theItem.ID = theItemData.ChildrenPos[j].z.ToString();
					theItem.X = theItemData.ChildrenPos[j].x;
					theItem.Y = theItemData.ChildrenPos[j].y;
					ItemConfigData Data = ConfigDatas.SingleOrDefault(item=>item.ID.ToString() == theItem.ID );
					// A child whose ID is not in the item table is left out without notice.
					if(Data!=null)
					{
						GameObject theObject = (GameObject)MonoBehaviour.Instantiate((GameObject)Resources.Load("Prefabs/Holes/"+Data.AvatarName));
						Transform theTransform = theObject.transform;
						//初始化金币效果
						theTransform.parent = newObjTran;
						// Local placement is (-x, -5, y), so a child with x = 3 and y = 7 lands at
						// (-3, -5, 7) under the group, and the group's y offset becomes local z.
						theTransform.localPosition = new Vector3(-theItem.X,-5,theItem.Y);
					}
				}
				//确定文字名字
				newObjTran.FindChild("Text").GetComponent<TextMesh>().text = theItemData.Name;
				gameLevelXML.CoinGroupItemHoleDatas[i].Object = newObj;
				
			}
		}
		//物理物体的初始化
		for(int i =0;i<gameLevelXML.PhysicalItemsData.Count;i++)
		{
			// Physical items use their own table; unknown IDs are skipped and get no object.
			PhysicalItemConfigData Data2 = physicalItemConfigDatas.SingleOrDefault(P=>P.ID == gameLevelXML.PhysicalItemsData[i].ID );
			if(Data2!=null)
			{
				
				//障碍物体
				GameObject thePhyObject =(GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/PhyItems/"+Data2.AvatarName));
				Transform thePhyObjectTran = thePhyObject.transform;
				// The name adds the avatar name: PhysicalItem:<type>  :  <GroupInnerID>  :
				// <AvatarName>, with the type cast from digits 2–3 to MyPhysicalItemType.
				thePhyObject.name = "PhysicalItem:"+((MyPhysicalItemType)(int.Parse(gameLevelXML.PhysicalItemsData[i].ID.ToString().Substring(2,2)))).ToString()+"  :  "+gameLevelXML.PhysicalItemsData[i].GroupInnerID+"  :  "+Data2.AvatarName;
				
				//高级工具条的初始化
				Transform theHightFun = thePhyObjectTran.FindChild("High");
				// Optional marker children are switched by ID: High only for 1007019, Arrows for
				// 1007009–1007013, and ArrowsUp for 1007015–1007018. Prefabs without the child are
				// left as they are.
				if(theHightFun!=null){
					if(gameLevelXML.PhysicalItemsData[i].ID == 1007019)
						theHightFun.gameObject.SetActive(true);
					else
						theHightFun.gameObject.SetActive(false);
				}
				//箭头的标记
				Transform theArrowFun = thePhyObjectTran.FindChild("Arrows");
				if(theArrowFun!=null){
					if(1007009<=gameLevelXML.PhysicalItemsData[i].ID && gameLevelXML.PhysicalItemsData[i].ID<=1007013)
						theArrowFun.gameObject.SetActive(true);
					else
						theArrowFun.gameObject.SetActive(false);
				}
				//向上箭头的标记
				Transform theArrowUpFun = thePhyObjectTran.FindChild("ArrowsUp");
				if(theArrowUpFun!=null){
					if(1007015<=gameLevelXML.PhysicalItemsData[i].ID && gameLevelXML.PhysicalItemsData[i].ID<=1007018)
						theArrowUpFun.gameObject.SetActive(true);
					else
						theArrowUpFun.gameObject.SetActive(false);
				}


				// Physical items sit at z = 50.
				thePhyObjectTran.position = new Vector3(gameLevelXML.PhysicalItemsData[i].PosX,gameLevelXML.PhysicalItemsData[i].PosY,50);
				gameLevelXML.PhysicalItemsData[i].Object = thePhyObject;
			}
		}
	}
	/// <summary>
	/// Spawn height for pieces placed without a template: 20 units below the camera's current y, so
	/// new pieces appear near the view.
	/// </summary>
	private float CreatePosY{
		get{return MyInPut.MyCamera.transform.position.y-20;}
	}
	/// <summary>
	/// Adds one piece of the kind given by digits 2–3 of ID: 02 letter, 01 effect, 06
	/// transfiguration, 07 coin group, 08 guide, and anything else a gain hole, so 03, 04 and 05
	/// all go to GainItemHoleDatas. With theObject the piece copies that position, otherwise it
	/// appears at (100, CreatePosY, 20). With data its odds are copied, otherwise defaults are
	/// used. Any exception is logged and returned as false.
	/// </summary>
	public bool CreateAnItem(int ID,GameObject theObject=null,ItemData data=null)
	{
		try{
			// An ID with fewer than four digits makes Substring throw, and the catch turns that
			// into false.
			if(ID.ToString().Substring(2,2) == "02")
			{
				//字母物体增加
				GameObject theGameObject = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Holes/LetterHole"));
				Transform transf = theGameObject.transform;
				
				LetterItemHoleData theItem = new LetterItemHoleData();
				// The as cast gives null when data is of another class. A non-null data of the
				// wrong type then throws on the first copy, and the call returns false.
				LetterItemHoleData theData = data as LetterItemHoleData;
				theItem.ID = ID;
				// For GroupNum, a file name longer than nine characters is read from index 9 on,
				// so BonusTime3 gives 3. A shorter name such as 10303 is parsed whole.
				if(gameLevelXML.MyFileName.Length>9)
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName.Substring(9));
				else
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName);
				// The next inner ID is one past the list size, so a list of 4 gives 5. After a
				// deletion it can equal a number already in use, until RenameGroupInnerID
				// renumbers the list.
				theItem.GroupInnerID = gameLevelXML.LetterItemHoleDatas.Count+1;
				theGameObject.name = "item:LetterItemItem   :   "+theItem.GroupInnerID;
				if(data!=null)
				{
					theItem.BOdd = theData.BOdd;
					theItem.OOdd = theData.OOdd;
					theItem.NOdd = theData.NOdd;
					theItem.UOdd = theData.UOdd;
					theItem.SOdd = theData.SOdd;
					theItem.BonusOdd = theData.BonusOdd;
				}
				else{
					// Default letter odds are 0.2 for each of the five letters, with no bonus.
					theItem.BOdd = "0.2";
					theItem.OOdd = "0.2";
					theItem.NOdd = "0.2";
					theItem.UOdd = "0.2";
					theItem.SOdd = "0.2";
					theItem.BonusOdd = "0";
				}
				if(theObject!=null)
					transf.position = new Vector3(theObject.transform.position.x,theObject.transform.position.y,theObject.transform.position.z);
				else
					transf.position = new Vector3(100,CreatePosY,20);
				// Links the data to the scene object, and takes PosX and PosY from the final
				// transform so the two agree.
				theItem.Object = theGameObject;
				theItem.PosX = transf.position.x;
				theItem.PosY = transf.position.y;
				gameLevelXML.LetterItemHoleDatas.Add(theItem);
			}
			else if(ID.ToString().Substring(2,2)=="01")
			{
				//效果物体增加
				GameObject theGameObject = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Holes/EffectHole"));
				Transform transf = theGameObject.transform;
				
				NonTransfigurationItemHoleData theItem = new NonTransfigurationItemHoleData();
				NonTransfigurationItemHoleData theData = data as NonTransfigurationItemHoleData;
				theItem.ID = ID;
				if(gameLevelXML.MyFileName.Length>9)
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName.Substring(9));
				else
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName);
				theItem.GroupInnerID = gameLevelXML.NonTransfigurationItemsDatas.Count+1;
				theGameObject.name = "item:EffectItemItem   :   "+theItem.GroupInnerID;
				if(data!=null)
				{
					theItem.AgingBananasOdd = theData.AgingBananasOdd;//老化香蕉
					theItem.AgingHelicoptersOdd = theData.AgingHelicoptersOdd;//老化竹蜻蜓
					theItem.AgingLeavesOdd = theData.AgingLeavesOdd;//老化叶子
					theItem.AgingSuperMushroomOdd = theData.AgingSuperMushroomOdd;//老化神力菇
					theItem.AntiMagnetOdd = theData.AntiMagnetOdd;
					theItem.LimitationCivetCatsOdd = theData.LimitationCivetCatsOdd;//棕榈狸
					theItem.MagnetOdd = theData.MagnetOdd;//吸铁石
					theItem.ParachuteOdd = theData.ParachuteOdd;
					theItem.RocketOdd = theData.RocketOdd;
					theItem.ShieldOdd = theData.ShieldOdd;
					theItem.ShoesOdd = theData.ShoesOdd;
					theItem.SteelBallOdd =theData.SteelBallOdd;
				}
				else{
					theItem.AgingBananasOdd = "0";//老化香蕉
					theItem.AgingHelicoptersOdd = "0";//老化竹蜻蜓
					theItem.AgingLeavesOdd = "0";//老化叶子
					theItem.AgingSuperMushroomOdd = "0";//老化神力菇
					// By default only AntiMagnetOdd is nonzero, at 0.1.
					theItem.AntiMagnetOdd = "0.1";
					theItem.LimitationCivetCatsOdd = "0";//棕榈狸
					theItem.MagnetOdd = "0";//吸铁石
					theItem.ParachuteOdd = "0";
					theItem.RocketOdd = "0";
					theItem.ShieldOdd = "0";
					theItem.ShoesOdd = "0";
					theItem.SteelBallOdd = "0";
				}
				if(theObject!=null)
					transf.position = new Vector3(theObject.transform.position.x,theObject.transform.position.y,theObject.transform.position.z);
				else
					transf.position = new Vector3(100,CreatePosY,20);
				theItem.Object = theGameObject;
				theItem.PosX = transf.position.x;
				theItem.PosY = transf.position.y;
				gameLevelXML.NonTransfigurationItemsDatas.Add(theItem);
			}
			else if(ID.ToString().Substring(2,2)=="06")//变形物体增加
			{
				GameObject theGameObject = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Holes/NormalItemHole"));
				Transform transf = theGameObject.transform;
				
				TransfigurationItemHoleData theItem = new TransfigurationItemHoleData();
				TransfigurationItemHoleData theData = data as TransfigurationItemHoleData;
				theItem.ID = ID;
				if(gameLevelXML.MyFileName.Length>9)
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName.Substring(9));
				else
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName);
				theItem.GroupInnerID = gameLevelXML.TransfigurationItemsDatas.Count+1;
				theGameObject.name = "item:NormalItem   :   "+theItem.GroupInnerID;
				if(data !=null)
				{
					theItem.BananaOdd = theData.BananaOdd;//香蕉
					theItem.DragonFlayOdd = theData.DragonFlayOdd;//袖狮蜂
					theItem.LeafOdd = theData.LeafOdd;//树叶
					theItem.LeopardCatOdd = theData.LeopardCatOdd;//豹猫
					theItem.SuperMushRoomOdd = theData.SuperMushRoomOdd;//神力菇
				}
				else{
					// By default each of the five outcomes gets 0.1.
					theItem.BananaOdd = "0.1";
					theItem.DragonFlayOdd = "0.1";
					theItem.LeafOdd = "0.1";
					theItem.LeopardCatOdd = "0.1";
					theItem.SuperMushRoomOdd = "0.1";
				}
				if(theObject!=null)
					transf.position = new Vector3(theObject.transform.position.x,theObject.transform.position.y,theObject.transform.position.z);
				else
					transf.position = new Vector3(100,CreatePosY,20);
				theItem.Object = theGameObject;
				theItem.PosX = transf.position.x;
				theItem.PosY = transf.position.y;
				gameLevelXML.TransfigurationItemsDatas.Add(theItem);
			}
			else if(ID.ToString().Substring(2,2)=="07")//金币组的生成
			{
				// Coin groups read both tables fresh. An ID missing from the group table adds
				// nothing, and the call still returns true.
				List<ItemConfigData> ConfigDatas = ItemConfigReaderRunTime.ItemConfigPostprocess(true);
				
				ItemGroupConfigData theItemData = ItemGroupConfigReaderRunTime.ItemConfigPostprocess(true).SingleOrDefault(item=>item.ID == ID );
				
				if(theItemData != null)
				{
					GameObject newObj = (GameObject)MonoBehaviour.Instantiate((GameObject)Resources.Load("Prefabs/Holes/CoinGroup"));
					//初始化金币组
					Transform newObjTran = newObj.transform;
					
					
					ItemGroupData theItem = new ItemGroupData();
					theItem.ID = ID;
					if(gameLevelXML.MyFileName.Length>9)
						theItem.GroupNum = int.Parse(gameLevelXML.MyFileName.Substring(9));
					else
						theItem.GroupNum = int.Parse(gameLevelXML.MyFileName);
					// The inner ID here is counted from CoinGroupItemHoleDatas.
					theItem.GroupInnerID = gameLevelXML.CoinGroupItemHoleDatas.Count+1;
					newObj.name = "item:CoinGroupItem   :   "+theItem.GroupInnerID;
					if(theObject!=null)
						newObjTran.position = new Vector3(theObject.transform.position.x,theObject.transform.position.y,theObject.transform.position.z);
					else
						newObjTran.position = new Vector3(100,CreatePosY,20);
					
					//确定文字名字
				    newObjTran.FindChild("Text").GetComponent<TextMesh>().text = theItemData.Name;
					newObjTran.localScale = new Vector3(1,1,1);
					//配置子物体
					for(int j =0;j<theItemData.ChildrenPos.Count;j++)
					{
						ItemIDAndPos Item = new ItemIDAndPos();
						Item.ID = theItemData.ChildrenPos[j].z.ToString();
						Item.X = theItemData.ChildrenPos[j].x;
						Item.Y = theItemData.ChildrenPos[j].y;
						ItemConfigData Data = ConfigDatas.SingleOrDefault(item=>item.ID.ToString() == Item.ID );
						if(Data!=null)
						{
							GameObject childObject = (GameObject)MonoBehaviour.Instantiate((GameObject)Resources.Load("Prefabs/Holes/"+Data.AvatarName));
							//初始化金币效果
							childObject.transform.parent = newObjTran;
							// Children are placed as in CreateObjects, at (-x, -5, y) under the
							// group.
							childObject.transform.localPosition = new Vector3(-Item.X,-5,Item.Y);
						}
					}
					theItem.Object = newObj;
					theItem.PosX = newObjTran.position.x;
					theItem.PosY = newObjTran.position.y;
					gameLevelXML.CoinGroupItemHoleDatas.Add(theItem);
				}
			}
			else if(ID.ToString().Substring(2,2) == "08"){

				
				// The guide prefab comes from the item config's AvatarName. An ID missing from the
				// table leaves Data null; the access then throws and the call returns false.
				ItemConfigData Data = ItemConfigReaderRunTime.ItemConfigPostprocess(true).SingleOrDefault(item=>item.ID == ID );
				//引导物体增加
				GameObject theGameObject = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/PhyItems/"+Data.AvatarName));
				Transform transf = theGameObject.transform;
				
				ItemGuideData theItem = new ItemGuideData();
				theItem.ID = ID;
				if(gameLevelXML.MyFileName.Length>9)
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName.Substring(9));
				else
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName);
				// Guide inner IDs are also counted from GainItemHoleDatas, and the object is named
				// like a gain item.
				theItem.GroupInnerID = gameLevelXML.GainItemHoleDatas.Count+1;
				theGameObject.name = "item:GainItem   :   "+theItem.GroupInnerID;
				if(theObject!=null)
					transf.position = new Vector3(theObject.transform.position.x,theObject.transform.position.y,theObject.transform.position.z);
				else
					transf.position = new Vector3(100,CreatePosY,20);
				theItem.Object = theGameObject;
				theItem.PosX = transf.position.x;
				theItem.PosY = transf.position.y;
				gameLevelXML.GuideItemHoleDatas.Add(theItem);
			}
			else
			{
				//获得物体增加
				GameObject theGameObject = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Holes/GainHole"));
				Transform transf = theGameObject.transform;
				
				// Gain holes copy the three category odds and all eighteen tier odds from data.
				GainItemHoleData theData = data as GainItemHoleData;
				GainItemHoleData theItem = new GainItemHoleData();
				theItem.ID = ID;
				if(gameLevelXML.MyFileName.Length>9)
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName.Substring(9));
				else
					theItem.GroupNum = int.Parse(gameLevelXML.MyFileName);
				theItem.GroupInnerID = gameLevelXML.GainItemHoleDatas.Count+1;
				// New tier objects, so the new hole shares none with data or with the template
				// used by AutoCreateNormalItemHole.
				theItem.ScoreOdds = new ScoreOddData();
				theItem.ExpOdds = new ExpOddData();
				theItem.CoinOdds = new CoinOddData();
				if(data!=null)
				{
					theItem.ScoreOdd = theData.ScoreOdd;
					theItem.CoinOdd = theData.CoinOdd;
					theItem.ExpOdd = theData.ExpOdd;
					theItem.ScoreOdds.OddScore5 = theData.ScoreOdds.OddScore5;
					theItem.ScoreOdds.OddScore10 = theData.ScoreOdds.OddScore10;
					theItem.ScoreOdds.OddScore25 = theData.ScoreOdds.OddScore25;
					theItem.ScoreOdds.OddScore35 = theData.ScoreOdds.OddScore35;
					theItem.ScoreOdds.OddScore50 = theData.ScoreOdds.OddScore50;
					theItem.ScoreOdds.OddScore100 = theData.ScoreOdds.OddScore100;
					theItem.CoinOdds.OddCoin5 = theData.CoinOdds.OddCoin5;
					theItem.CoinOdds.OddCoin10 = theData.CoinOdds.OddCoin10;
					theItem.CoinOdds.OddCoin25 = theData.CoinOdds.OddCoin25;
					theItem.CoinOdds.OddCoin35 = theData.CoinOdds.OddCoin35;
					theItem.CoinOdds.OddCoin50 = theData.CoinOdds.OddCoin50;
					theItem.CoinOdds.OddCoin100 = theData.CoinOdds.OddCoin100;
					theItem.ExpOdds.OddExp5 = theData.ExpOdds.OddExp5;
					theItem.ExpOdds.OddExp10 = theData.ExpOdds.OddExp10;
					theItem.ExpOdds.OddExp25 = theData.ExpOdds.OddExp25;
					theItem.ExpOdds.OddExp35 = theData.ExpOdds.OddExp35;
					theItem.ExpOdds.OddExp50 = theData.ExpOdds.OddExp50;
					theItem.ExpOdds.OddExp100 = theData.ExpOdds.OddExp100;
				}
				else{
					// The defaults set every odd, category and tier alike, to 0.01.
					theItem.ScoreOdd = "0.01";//规定下来的分数值
					theItem.CoinOdd = "0.01";
					theItem.ExpOdd = "0.01";
					theItem.ScoreOdds.OddScore5 = "0.01";
					theItem.ScoreOdds.OddScore10 = "0.01";
					theItem.ScoreOdds.OddScore25 = "0.01";
					theItem.ScoreOdds.OddScore35 = "0.01";
					theItem.ScoreOdds.OddScore50 = "0.01";
					theItem.ScoreOdds.OddScore100 = "0.01";
					theItem.CoinOdds.OddCoin5 = "0.01";
					theItem.CoinOdds.OddCoin10 = "0.01";
					theItem.CoinOdds.OddCoin25 = "0.01";
					theItem.CoinOdds.OddCoin35 = "0.01";
					theItem.CoinOdds.OddCoin50 = "0.01";
					theItem.CoinOdds.OddCoin100 = "0.01";
					theItem.ExpOdds.OddExp5 = "0.01";
					theItem.ExpOdds.OddExp10 = "0.01";
					theItem.ExpOdds.OddExp25 = "0.01";
					theItem.ExpOdds.OddExp35 = "0.01";
					theItem.ExpOdds.OddExp50 = "0.01";
					theItem.ExpOdds.OddExp100 = "0.01";
				}
				theGameObject.name = "item:GainItem   :   "+theItem.GroupInnerID;
				if(theObject!=null)
					transf.position = new Vector3(theObject.transform.position.x,theObject.transform.position.y,theObject.transform.position.z);
				else
					transf.position = new Vector3(100,CreatePosY,20);
				theItem.Object = theGameObject;
				theItem.PosX = transf.position.x;
				theItem.PosY = transf.position.y;
				gameLevelXML.GainItemHoleDatas.Add(theItem);
			}
			// Reached only when no step above threw.
			return true;
		}
		catch(Exception e){
			Debug.Log(e);
			return false;
		}
	}
	//单击创建普通物体
	public bool ChooseToCreatAnItem(MyItemType theType,int guideItemID = 2008001)
	{
		// Maps a toolbar type to the first ID of its kind; for example, Score maps to 2003001,
		// which CreateAnItem routes to a gain hole. Guider uses the guideItemID argument. A true
		// result means only that the type was known, whatever CreateAnItem returned.
		switch (theType) {
		case MyItemType.NormalItem:
			CreateAnItem(2006001);
			return true;
		case MyItemType.Score:
			CreateAnItem(2003001);
			return true;
		case MyItemType.Letter:
			CreateAnItem(2002001);
			return true;
		case MyItemType.Exp:
			CreateAnItem(2005001);
			return true;
		case MyItemType.EffectItem:
			CreateAnItem(2001001);
			return true;
		case MyItemType.Coin:
			CreateAnItem(2004001);
			return true;
		case MyItemType.CoinGroup:
			CreateAnItem(2007001);
			return true;
		case MyItemType.Guider:
			CreateAnItem(guideItemID);
			return true;
				default:
			return false;
		}
	}
	//删除获得物体
	public void DeleteGainItem(int k)
	{
		// Destroys the object at once, then removes the entry. Later entries move down one index,
		// and inner IDs keep their old values until RenameGroupInnerID runs. An index out of range
		// throws.
		MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[k].Object);
		XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas.RemoveAt(k);
	}
	//删除字母物体
	public void DeleteLetterItem(int k)
	{
		// Same order: the object first, then the entry at that index.
		MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas[k].Object);
		XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas.RemoveAt(k);
	}
	//删除变形普通物体
	public void DeleteTransfigurationItem(int k)
	{
		// Same order: the object first, then the entry at that index.
		MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas[k].Object);
		XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas.RemoveAt(k);
	}
	//删除不变形普通物体
	public void DeleteNonTransfigurationItem(int k)
	{
		// Same order: the object first, then the entry at that index.
		MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas[k].Object);
		XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas.RemoveAt(k);
	}
	public void DumplicateItem(int k)
	{
	}
	public void DumplicateItem(GameObject theObject)
	{
		// Default used when theObject matches no entry in the lists searched below.
		ItemData theItemData = new ItemData();
		bool IsPhysicalItem = false;
		// The lists are searched in this order, and a later match replaces an earlier one.
		// GuideItemHoleDatas is not searched.
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas.Count;i++)
		{
			if(gameLevelXML.GainItemHoleDatas[i].Object == theObject)
			{
				theItemData = gameLevelXML.GainItemHoleDatas[i];
				break;
			}
		}
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas.Count;i++)
		{
			if(gameLevelXML.NonTransfigurationItemsDatas[i].Object == theObject)
			{
				theItemData = gameLevelXML.NonTransfigurationItemsDatas[i];
				break;
			}
		}
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas.Count;i++)
		{
			if(gameLevelXML.TransfigurationItemsDatas[i].Object == theObject)
			{
				theItemData = gameLevelXML.TransfigurationItemsDatas[i];
				break;
			}
		}
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas.Count;i++)
		{
			if(gameLevelXML.LetterItemHoleDatas[i].Object == theObject)
			{
				theItemData = gameLevelXML.LetterItemHoleDatas[i];
				break;
			}
		}
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas.Count;i++)
		{
			if(gameLevelXML.CoinGroupItemHoleDatas[i].Object == theObject)
			{
				theItemData = gameLevelXML.CoinGroupItemHoleDatas[i];
				break;
			}
		}
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.PhysicalItemsData.Count;i++)
		{
			if(gameLevelXML.PhysicalItemsData[i].Object == theObject)
			{
				theItemData = gameLevelXML.PhysicalItemsData[i];
				IsPhysicalItem = true;
				break;
			}
		}
		
		// Physical items go through CreateAnPhysicalItem with the original as position template.
		// Other pieces go through CreateAnItem with the original's data, so the copy gets the same
		// odds where its kind has them and is placed exactly over the original.
		if(IsPhysicalItem){
			CreateAnPhysicalItem(theItemData.ID,theObject);
		}
		else{
			Debug.Log(theItemData.ID);
			CreateAnItem(theItemData.ID,theObject,theItemData);
		}
	}
	public void RenameGroupInnerID()
	{
		// Renumbers each list from 0 in its current order and rebuilds the object names to match.
		// For example, after the second of three gain holes is deleted, the other two become 0 and
		// 1. The coin group and guide lists are not renumbered.
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas.Count;i++)
		{
			gameLevelXML.GainItemHoleDatas[i].GroupInnerID = i;
			// Entries with ID 0 keep the emptyItem name form used by CreateObjects.
			if(gameLevelXML.GainItemHoleDatas[i].ID == 0)
			{
				if(gameLevelXML.GainItemHoleDatas[i].Object!=null)
					gameLevelXML.GainItemHoleDatas[i].Object.name = "item:emptyItem   :   "+gameLevelXML.GainItemHoleDatas[i].GroupInnerID;
			}
			else
			{
				if(gameLevelXML.GainItemHoleDatas[i].Object!=null)
					gameLevelXML.GainItemHoleDatas[i].Object.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.GainItemHoleDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.GainItemHoleDatas[i].GroupInnerID;
			}
		}
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas.Count;i++)
		{
			gameLevelXML.LetterItemHoleDatas[i].GroupInnerID = i;
			if(gameLevelXML.LetterItemHoleDatas[i].ID == 0)
			{
				if(gameLevelXML.LetterItemHoleDatas[i].Object!=null)
					gameLevelXML.LetterItemHoleDatas[i].Object.name = "item:emptyItem   :   "+gameLevelXML.LetterItemHoleDatas[i].GroupInnerID;
			}
			else
			{
				if(gameLevelXML.LetterItemHoleDatas[i].Object!=null)
					gameLevelXML.LetterItemHoleDatas[i].Object.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.LetterItemHoleDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.LetterItemHoleDatas[i].GroupInnerID;
			}
		}
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas.Count;i++)
		{
			gameLevelXML.NonTransfigurationItemsDatas[i].GroupInnerID = i;
			if(gameLevelXML.NonTransfigurationItemsDatas[i].ID == 0)
			{
				if(gameLevelXML.NonTransfigurationItemsDatas[i].Object!=null)
					gameLevelXML.NonTransfigurationItemsDatas[i].Object.name = "item:emptyItem   :   "+gameLevelXML.NonTransfigurationItemsDatas[i].GroupInnerID;
			}
			else
			{
				if(gameLevelXML.NonTransfigurationItemsDatas[i].Object!=null)
					gameLevelXML.NonTransfigurationItemsDatas[i].Object.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.NonTransfigurationItemsDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.NonTransfigurationItemsDatas[i].GroupInnerID;
			}
		}
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas.Count;i++)
		{
			gameLevelXML.TransfigurationItemsDatas[i].GroupInnerID = i;
			if(gameLevelXML.TransfigurationItemsDatas[i].ID == 0)
			{
				if(gameLevelXML.TransfigurationItemsDatas[i].Object!=null)
					gameLevelXML.TransfigurationItemsDatas[i].Object.name = "item:emptyItem   :   "+gameLevelXML.TransfigurationItemsDatas[i].GroupInnerID;
			}
			else
			{
				if(gameLevelXML.TransfigurationItemsDatas[i].Object!=null)
					gameLevelXML.TransfigurationItemsDatas[i].Object.name = "item:"+((MyItemType)(int.Parse(gameLevelXML.TransfigurationItemsDatas[i].ID.ToString().Substring(2,2)))).ToString()+"   :   "+gameLevelXML.TransfigurationItemsDatas[i].GroupInnerID;
			}
		}
		for(int i =0;i<XMLFileCommand.Instance.gameLevelXML.PhysicalItemsData.Count;i++)
		{
			// Physical names rebuilt here leave out the avatar-name suffix that creation adds.
			gameLevelXML.PhysicalItemsData[i].GroupInnerID = i;
			if(gameLevelXML.PhysicalItemsData[i].Object!=null)
				gameLevelXML.PhysicalItemsData[i].Object.name = "PhysicalItem:"+((MyPhysicalItemType)(int.Parse(gameLevelXML.PhysicalItemsData[i].ID.ToString().Substring(2,2)))).ToString()+"  :  "+gameLevelXML.PhysicalItemsData[i].GroupInnerID;
		}
	}
	//编辑获取物体
	
	
	public void BeginEditGainItem(int i)
	{
		
	}
	public void BeginEditLetterItem(int i)
	{
		
	}
	public void BeginEditTransfigurationItem(int i)
	{

	}
	public void BeginEditNonTransfigurationItem(int i)
	{
		
	}
	//创建物理物体的快捷方式
	public bool ChooseToCreatAnPhysicalItem(MyPhysicalItemType theType ,int subType)
	{
		// Casts subType to the enum of the chosen family and hands it on. The family method's
		// result is not passed back, so true means only that theType was known; BreakableLine adds
		// nothing.
		switch (theType) {
		case MyPhysicalItemType.PlatformNormal:
			ChooseToCreateAnPhysicalItemNormalPlateform((MyPhysicalItemNormalPlateFormType)subType);
			return true;
		case MyPhysicalItemType.PlatformRotating:
				ChooseToCreateAnPhysicalItemPlatformRotating((MyPhysicalItemRotatingPlateFormType)subType);
			return true;
		case MyPhysicalItemType.Obstacle:
				ChooseToCreateAnPhysicalItemObstacle((MyPhysicalItemObstacleType)subType);
			return true;
		case MyPhysicalItemType.LongitudinalWind:
			ChooseToCreateAnPhysicalItemLongitudinalWind((MyPhysicalItemLongitudinalWindType)subType);
			return true;
		case MyPhysicalItemType.HorizontalWind:
			ChooseToCreateAnPhysicalItemHorizontalWind((MyPhysicalItemHorizontalWindType)subType);
			return true;
		case MyPhysicalItemType.Emitter:
			ChooseToCreateAnPhysicalItemEmitter((MyPhysicalItemEmitterType)subType);
			return true;
		case MyPhysicalItemType.TanPian:
			ChooseToCreateAnPhysicalItemTanPian((MyPhysicalItemTanPianType)subType);
			return true;
		case MyPhysicalItemType.BreakableLine:
			return true;
		case MyPhysicalItemType.Guider:
			ChooseToCreateAnPhysicalItemGuider((MyPhysicalItemGuider)subType);
			return true;
		default:
			Debug.Log("No Such Item!");
			return false;
		}
	}
	public bool ChooseToCreateAnPhysicalItemNormalPlateform(MyPhysicalItemNormalPlateFormType myPhysicalItemNormalPlateFormType)
	{
		// Each case maps to one physical ID whose digits 2–3 match the family, such as 1001003 for
		// family 01. Cases with no call return true and add nothing.
		switch(myPhysicalItemNormalPlateFormType){
		case MyPhysicalItemNormalPlateFormType.BuKePoSui1Ge:
			CreateAnPhysicalItem(1001001);
			return true;
		case MyPhysicalItemNormalPlateFormType.BuKePoSui2Ge:
			CreateAnPhysicalItem(1001002);
			return true;
		case MyPhysicalItemNormalPlateFormType.BuKePoSui3Ge:
			CreateAnPhysicalItem(1001003);
			return true;
		case MyPhysicalItemNormalPlateFormType.BuKePoSui5Ge:
			CreateAnPhysicalItem(1001004);
			return true;
		case MyPhysicalItemNormalPlateFormType.KePoSui1Ge:
			return true;
		case MyPhysicalItemNormalPlateFormType.KePoSui2Ge:
			return true;
		case MyPhysicalItemNormalPlateFormType.KePoSui3Ge:
			return true;
		case MyPhysicalItemNormalPlateFormType.KePoSui5Ge:
			return true;
		default:
			return false;
		}
	}
	public bool ChooseToCreateAnPhysicalItemPlatformRotating(MyPhysicalItemRotatingPlateFormType myPhysicalItemRotatingPlateFormType)
	{
		switch(myPhysicalItemRotatingPlateFormType){
		case MyPhysicalItemRotatingPlateFormType.Seesaw2Ge:
			CreateAnPhysicalItem(1002001);
			return true;
		case MyPhysicalItemRotatingPlateFormType.Seesaw3Ge:
			CreateAnPhysicalItem(1002002);
			return true;
		case MyPhysicalItemRotatingPlateFormType.RotatingPlateForm3:
			return true;
		default:
			return false;
		}
	}
	public bool ChooseToCreateAnPhysicalItemObstacle(MyPhysicalItemObstacleType myPhysicalItemObstacleType)
	{
		switch(myPhysicalItemObstacleType){
		case MyPhysicalItemObstacleType.Obstacle1:
			CreateAnPhysicalItem(1003001);
			return true;
		case MyPhysicalItemObstacleType.Obstacle2:
			CreateAnPhysicalItem(1003002);
			return true;
		case MyPhysicalItemObstacleType.Obstacle3:
			return true;
		default:
			return false;
		}
	}
	public bool ChooseToCreateAnPhysicalItemLongitudinalWind(MyPhysicalItemLongitudinalWindType myPhysicalItemLongitudinalWindType)
	{
		switch(myPhysicalItemLongitudinalWindType){
		case MyPhysicalItemLongitudinalWindType.LongitudinalWind:
			CreateAnPhysicalItem(1005001);
			return true;
		case MyPhysicalItemLongitudinalWindType.LongitudinalWind2:
			CreateAnPhysicalItem(1005002);
			return true;
		case MyPhysicalItemLongitudinalWindType.LongitudinalWind3:
			return true;
		default:
			return false;
		}
	}
	public bool ChooseToCreateAnPhysicalItemHorizontalWind(MyPhysicalItemHorizontalWindType myPhysicalItemHorizontalWindType)
	{
		switch(myPhysicalItemHorizontalWindType){
		case MyPhysicalItemHorizontalWindType.LeftCrossWind:
			CreateAnPhysicalItem(1006001);
			return true;
		case MyPhysicalItemHorizontalWindType.RightCrossWind:
			CreateAnPhysicalItem(1006002);
			return true;
		case MyPhysicalItemHorizontalWindType.HorizontalWind3:
			return true;
		default:
			return false;
		}
	}
	public bool ChooseToCreateAnPhysicalItemEmitter(MyPhysicalItemEmitterType myPhysicalItemEmitterType)
	{
		switch(myPhysicalItemEmitterType){
		case MyPhysicalItemEmitterType.CloudsUp:
			CreateAnPhysicalItem(1004001);
			return true;
		case MyPhysicalItemEmitterType.CloudsTheUpperLeft:
			CreateAnPhysicalItem(1004002);
			return true;
		case MyPhysicalItemEmitterType.CloudsTheUpperRight:
			CreateAnPhysicalItem(1004003);
			return true;
		case MyPhysicalItemEmitterType.CloudsRight:
			CreateAnPhysicalItem(1004004);
			return true;
		case MyPhysicalItemEmitterType.CloudsDown:
			CreateAnPhysicalItem(1004005);
			return true;
		case MyPhysicalItemEmitterType.CloudsLeft:
			CreateAnPhysicalItem(1004006);
			return true;
		case MyPhysicalItemEmitterType.CloudsTheDownLeft:
			CreateAnPhysicalItem(1004007);
			return true;
		case MyPhysicalItemEmitterType.CloudsTheDownRight:
			CreateAnPhysicalItem(1004008);
			return true;
		default:
			return false;
		}
	}
	public bool ChooseToCreateAnPhysicalItemGuider(MyPhysicalItemGuider myPhysicalItemGuider)
	{
		switch(myPhysicalItemGuider){
		case MyPhysicalItemGuider.Click:
			CreateAnPhysicalItem(1009001);
			return true;
		case MyPhysicalItemGuider.TiltLeft:
			CreateAnPhysicalItem(1009002);
			return true;
		case MyPhysicalItemGuider.TiltRight:
			CreateAnPhysicalItem(1009003);
			return true;
		case MyPhysicalItemGuider.Clear:
			CreateAnPhysicalItem(1009004);
			return true;
		default:
			return false;
		}
	}
	public bool ChooseToCreateAnPhysicalItemTanPian(MyPhysicalItemTanPianType myPhysicalItemTanPianType)
	{
		// The marker ranges in CreateAnPhysicalItem depend on these IDs: 1007009–1007013 show
		// Arrows, 1007015–1007018 show ArrowsUp, and 1007019 shows High.
		switch(myPhysicalItemTanPianType){
		case MyPhysicalItemTanPianType.TanPianBuKePoSui1Ge:
			CreateAnPhysicalItem(1007001);
			return true;
		case MyPhysicalItemTanPianType.TanPianBuKePoSui2Ge:
			CreateAnPhysicalItem(1007002);
			return true;
		case MyPhysicalItemTanPianType.TanPianBuKePoSui3Ge:
			CreateAnPhysicalItem(1007003);
			return true;
		case MyPhysicalItemTanPianType.TanPianBuKePoSui5Ge:
			CreateAnPhysicalItem(1007004);
			return true;
		case MyPhysicalItemTanPianType.TanPianKePoSui1Ge:
			CreateAnPhysicalItem(1007005);
			return true;
		case MyPhysicalItemTanPianType.TanPianKePoSui2Ge:
			CreateAnPhysicalItem(1007006);
			return true;
		case MyPhysicalItemTanPianType.TanPianKePoSui3Ge:
			CreateAnPhysicalItem(1007007);
			return true;
		case MyPhysicalItemTanPianType.TanPianKePoSui5Ge:
			CreateAnPhysicalItem(1007008);
			return true;
		case MyPhysicalItemTanPianType.TanPianBuKePoSuiYiDong3Ge:
			CreateAnPhysicalItem(1007009);
			return true;
		case MyPhysicalItemTanPianType.TanPianBuKePoSuiYiDong2Ge:
			CreateAnPhysicalItem(1007010);
			return true;
		case MyPhysicalItemTanPianType.TanPianKePoSuiYiDong1Ge:
			CreateAnPhysicalItem(1007011);
			return true;
		case MyPhysicalItemTanPianType.TanPianKePoSuiYiDong2Ge:
			CreateAnPhysicalItem(1007012);
			return true;
		case MyPhysicalItemTanPianType.TanPianBuKePoSuiYiDong1Ge:
			CreateAnPhysicalItem(1007013);
			return true;
		case MyPhysicalItemTanPianType.TanPian14:
			CreateAnPhysicalItem(1007014);
			return true;
		case MyPhysicalItemTanPianType.TanPian15:
			CreateAnPhysicalItem(1007015);
			return true;
		case MyPhysicalItemTanPianType.TanPian16:
			CreateAnPhysicalItem(1007016);
			return true;
		case MyPhysicalItemTanPianType.TanPian17:
			CreateAnPhysicalItem(1007017);
			return true;
		case MyPhysicalItemTanPianType.TanPian18:
			CreateAnPhysicalItem(1007018);
			return true;
		case MyPhysicalItemTanPianType.TanPian19:
			CreateAnPhysicalItem(1007019);
			return true;
		case MyPhysicalItemTanPianType.TanPian20:
			CreateAnPhysicalItem(1007020);
			return true;
		case MyPhysicalItemTanPianType.TanPian21:
			CreateAnPhysicalItem(1007021);
			return true;
		case MyPhysicalItemTanPianType.TanPian22:
			CreateAnPhysicalItem(1007022);
			return true;
		case MyPhysicalItemTanPianType.TanPian23:
			return true;
		case MyPhysicalItemTanPianType.TanPian24:
			return true;
		default:
			return false;
		}
	}
	/// <summary>
	/// Adds one physical item if ID is in the physical table: builds the prefab named by its
	/// AvatarName, switches its marker children, names it, places it and appends the entry. Returns
	/// false for an unknown ID or for any exception, which is logged.
	/// </summary>
	public bool CreateAnPhysicalItem(int ID, GameObject theObject=null)
	{
		try{
			List<PhysicalItemConfigData> ConfigDatas = PhysicalItemConfigReaderRunTime.PhysicalItemConfigPostprocess(true);
			string theType = string.Empty;
			for(int i =0;i<ConfigDatas.Count;i++)
			{
				theType+= ConfigDatas[i].ID+"  ";
			}
			PhysicalItemConfigData physicalItemConfigData = ConfigDatas.SingleOrDefault(P=>P.ID == ID );
			if(physicalItemConfigData != null)
			{
				PhysicalItemData theItemData = new PhysicalItemData();
				theItemData.ID = ID;
				// As for holes, a file name longer than nine characters is read from index 9 on.
				if(gameLevelXML.MyFileName.Length>9)
					theItemData.GroupNum = int.Parse(gameLevelXML.MyFileName.Substring(9));
				else
					theItemData.GroupNum = int.Parse(gameLevelXML.MyFileName);
				// The inner ID is one past the current count, as for holes.
				theItemData.GroupInnerID = gameLevelXML.PhysicalItemsData.Count+1;
				Debug.Log(physicalItemConfigData.AvatarName);
				GameObject theGameObject = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/PhyItems/"+physicalItemConfigData.AvatarName));
					
				//高级工具条的标记
				Transform tranT = theGameObject.transform.FindChild("High");
				
				if(tranT!=null){
					if(ID == 1007019)
						tranT.gameObject.SetActive(true);
					else
						tranT.gameObject.SetActive(false);
				}
				//箭头的标记
				Transform theArrowFun = theGameObject.transform.FindChild("Arrows");
				if(theArrowFun!=null){
					if(1007009<=ID && ID<=1007013)
						theArrowFun.gameObject.SetActive(true);
					else
						theArrowFun.gameObject.SetActive(false);
				}
				//向上箭头的标记
				Transform theArrowUpFun = theGameObject.transform.FindChild("ArrowsUp");
				if(theArrowUpFun!=null){
					if(1007015<=ID && ID<=1007018)
						theArrowUpFun.gameObject.SetActive(true);
					else
						theArrowUpFun.gameObject.SetActive(false);
				}

				
				theGameObject.name = "PhysicalItem:"+((MyPhysicalItemType)(int.Parse(theItemData.ID.ToString().Substring(2,2)))).ToString()+"  :  "+theItemData.GroupInnerID+"  :  "+physicalItemConfigData.AvatarName;
				// With a template the new item takes its exact position. Otherwise families 05 and
				// 06 go to z = 55 and all others to z = 50.
				if(theObject!=null)
					theGameObject.transform.position = new Vector3(theObject.transform.position.x,theObject.transform.position.y,theObject.transform.position.z);
				else if(ID.ToString().Substring(2,2)=="05"|| ID.ToString().Substring(2,2)=="06")
					theGameObject.transform.position = new Vector3(100,CreatePosY,55);
				else
					theGameObject.transform.position = new Vector3(100,CreatePosY,50);
				theItemData.Object = theGameObject;
				theItemData.PosX = theGameObject.transform.position.x;
				theItemData.PosY = theGameObject.transform.position.y;
				gameLevelXML.PhysicalItemsData.Add(theItemData);
				return true;
			}
			return false;
		}
		catch(Exception e)
		{
			Debug.Log(e);
			return false;
		}
	}
	#endregion
	public void CloseAllOddEditWindow()
	{

	}
	//杀死自己，重置自己
	public void DestroyMe()
	{

		// Destroys, at once, the scene objects of every list in the open level. Skipped when no
		// level was ever opened.
		if(XMLFileCommand.Instance.gameLevelXML!=null)
		{
			for(int i =0;i<gameLevelXML.TransfigurationItemsDatas.Count;i++)
			{
				UnityEngine.MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.TransfigurationItemsDatas[i].Object);
			}
			for(int i =0;i<gameLevelXML.NonTransfigurationItemsDatas.Count;i++)
			{
				UnityEngine.MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.NonTransfigurationItemsDatas[i].Object);
			}
			for(int i =0;i<gameLevelXML.LetterItemHoleDatas.Count;i++)
			{
				UnityEngine.MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.LetterItemHoleDatas[i].Object);
			}
			for(int i =0;i<gameLevelXML.GainItemHoleDatas.Count;i++)
			{
				UnityEngine.MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.GainItemHoleDatas[i].Object);
			}
			for(int i =0;i<gameLevelXML.CoinGroupItemHoleDatas.Count;i++)
			{
				UnityEngine.MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.CoinGroupItemHoleDatas[i].Object);
			}
			for(int i =0;i<gameLevelXML.GuideItemHoleDatas.Count;i++)
			{
				UnityEngine.MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.GuideItemHoleDatas[i].Object);
			}
			for(int i =0;i<gameLevelXML.PhysicalItemsData.Count;i++)
			{
				UnityEngine.MonoBehaviour.DestroyImmediate(XMLFileCommand.Instance.gameLevelXML.PhysicalItemsData[i].Object);
			}
		}
		// Dropping the singleton makes the next Instance access build a new one, which rereads the
		// master config and tables and starts with gameLevelXML null.
		_Instance = null;
	}

}
