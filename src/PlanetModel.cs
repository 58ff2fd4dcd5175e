/*
 * Chooses the level id each new LevelModel is built with, drawing on a queue of ids and keeping
 * that queue topped up. Init only triggers the Meldara model's data setup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class PlanetModel : Model 
{
    public const string ModelName = "Planet";

    public Queue<string> NetLevelIDs;
    /// <summary>
    /// Constructor function
    /// </summary>
    public PlanetModel() : base()
    {
        m_modelName = ModelName;
        NetLevelIDs = new Queue<string>();
    }

    /// <summary>
    /// Init the Planet data
    /// </summary>
    public void Init()
    {
        InitMeldara();
    }

    /// <summary>
    /// Initial the Meldara Model data.
    /// </summary>
    public void InitMeldara()
    {
        ObjectManager.MyMeldaraModel.InitData();
    }

    /// <summary>
    /// Get the LevelModel at the index, by Type
    /// </summary>
    public LevelModel GetLevelModelByIndex(int index, LevelTypes type)
    {
        LevelModel levelModel = new LevelModel();
        // In guide mode a queued id takes priority over both the level type and the index.
        if (PlayerSetting.IsGuide && NetLevelIDs.Count > 0)
        {
            string levelID = NetLevelIDs.Dequeue();
            levelModel.Init(index, type, levelID);
        }
        else if (type == LevelTypes.Common)
        {
            if (index < 4 && !levelModel.m_isFile)
            {
                // The first four common levels use fixed ids built by string concatenation, e.g.
                // index 0 gives "10001" and index 3 gives "10004".
                levelModel.Init(index, type, "1000" + (index + 1));
            }
            else 
            {
                if(levelModel.m_isFile)
                {
                    levelModel.Init(index, type, "1");
                }
                else
                {
                    if (NetLevelIDs.Count > 0)
                    {
                        string levelID = NetLevelIDs.Dequeue();
                        levelModel.Init(index,type,levelID);
                    }
                    // When fewer than ten ids are queued, GetMapCommand runs with index / 5 + 1,
                    // capped at 23, e.g. index 12 gives 3 and index 120 gives 23.
                    if (NetLevelIDs.Count < 10)
                    {
                        if(index / 5 + 1 > 23)
                            new GetMapCommand().Excute((23).ToString());
                        else
                        new GetMapCommand().Excute((index / 5 + 1).ToString());
                    }
                        
                }
            }
        }
        else
        {
            // Non-common level types get an empty id.
            levelModel.Init(index, type, string.Empty);
        }

        return levelModel;
    }
}
