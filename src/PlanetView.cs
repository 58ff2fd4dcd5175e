/*
 * Builds the game scene's levels and player. Awake creates normal levels 0 and 1 and the player
 * character. Fever entry puts a safe platform on the newest level, drops levels behind the player,
 * adds one ahead, and creates two fever levels. Fever exit deletes all fever levels. Start resets
 * the UI to gaming and raises GameStart.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 星球
/// </summary>
public class PlanetView : View
{
	public static bool IsFirstTime;

	List<LevelView> m_levelViews;
	List<LevelView> m_feverViews;

	/// <summary>
	/// Static, so the indexes carry across PlanetView instances; m_levelIndex is the index of the
	/// most recently added normal level.
	/// </summary>
	static int m_levelIndex;
	static int m_feverIndex;

	PlanetModel m_planetModel;

	MeldaraView meldaraView;

	public void Awake()
	{
		// Handlers are registered before the levels are built.
		RegistEventHandle();
		Instance = this;
		Init();
		InitLevel();
		InitMeldara();
	}

	public void Start()
	{
		//间接清理掉UI
		SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
		//设定UI进入正常状态
		SceneManager.UIChangeTo(UIStatus.Gaming, UIMainSubStatus.Shop, UIGameOverSubStatus.Countting);
		RaiseEvent(NotifyEventTypes.GameStart.ToString(), null);
	}

	void Init()
	{
		m_planetModel = ObjectManager.MyPlanetModel;
	}
	
	
	#region 关卡控制器
	
	void InitLevel()
	{
		IsFirstTime = true;
		m_levelViews = new List<LevelView>();
		m_feverViews = new List<LevelView>();
		m_levelIndex = 0;
		AddLevel(0);
		AddLevel(1);
	}

	void InitMeldara()
	{
		GameObject meldara = PlaneMeldaraFactory.Instance.GetMeldara();
		ObjectManager.MyMeldaraObj = meldara;
		meldara.transform.parent = transform;
		meldaraView = meldara.GetComponent<MeldaraView>();
		//获取宇航员模型
		meldaraView.InitModel(ObjectManager.MyMeldaraModel);
	}

	public void EventFeverInHandle(NotifyArgs e)
	{
		//创建安全平台
		LevelView safeLevelView = m_levelViews.Find(item => item.LevelModel.GroupIndex == m_levelIndex);
		// The safe platform goes on the level whose GroupIndex equals the last added index.
		safeLevelView.CreateSafePlatform();

		// For example, with LevelGroup 4, groups 3 and below are deleted and group 5 is added.
		DelLevel(ObjectManager.MyMeldaraModel.LevelGroup - 1);
		AddLevel(ObjectManager.MyMeldaraModel.LevelGroup + 1);

		m_feverIndex = 0;
		// Adds fever levels 0 and 1; m_feverIndex ends at 2.
		AddFever(m_feverIndex++);
		AddFever(m_feverIndex++);
	}

	public void EventFeverExitHandle(NotifyArgs e)
	{
		CommonTools.ApplyAllItem(m_feverViews, item =>
		                         		{
		                         			item.DeleteSelf();
		                         		});
		m_feverViews.Clear();
	}

	public void AddLevel(int index)
	{
		GameObject levelObj = LevelViewFactory.Instance.GetLevelObj();
		levelObj.transform.parent = transform;
		//从配置文件获取模型
		LevelModel levelModel = m_planetModel.GetLevelModelByIndex(index, LevelTypes.NormalLevel);
		//生成对应view
		LevelView levelView = levelObj.GetComponent<LevelView>();
		levelView.InitModel(levelModel);
		levelView.InitData();
		levelView.CreatThings();
		m_levelViews.Add(levelView);
		m_levelIndex = index;
	}

	public void DelLevel(int index)
	{
		// Matches are copied to a separate list first, so m_levelViews can be changed while they
		// are deleted.
		List<LevelView> objLevels = m_levelViews.FindAll(item => item.LevelModel.GroupIndex <= index);
		CommonTools.ApplyAllItem(objLevels, item =>
		                         		{
		                         			item.DeleteSelf();
		                         			m_levelViews.Remove(item);
		                         		});
	}
	
	public void AddFever(int index)
	{
		GameObject levelObj = LevelViewFactory.Instance.GetLevelObj();
		levelObj.transform.parent = transform;
		//生成对应view
		LevelView levelView = levelObj.GetComponent<LevelView>();
		//从配置文件获取模型
		LevelModel levelModel = m_planetModel.GetLevelModelByIndex(index, LevelTypes.FeverLevel);
		levelView.InitModel(levelModel);
		levelView.InitData();
		levelView.CreatThings();
		m_feverViews.Add(levelView);
	}
	
	public void DelFever(int index)
	{
		// Drops every fever view whose CheckDeleteSelf returns true for this index.
		m_feverViews.RemoveAll(item => item.CheckDeleteSelf(index));
	}
	
	#endregion
	
	#region 辅助功能
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_planetModel != null)
		{
			// The planet model is destroyed together with the view.
			m_planetModel.Destroy();
		}
	}
	
	protected void RegistEventHandle()
	{
		AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(), EventFeverInHandle);
		AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(), EventFeverExitHandle);
	}
	#endregion

	public static PlanetView Instance { get; private set;}
}
