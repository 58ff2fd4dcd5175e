/*
 * Freezes the game clock while the pause panel is open. It shows the chosen task's description,
 * reward and current progress, all taken from ObjectManager.MyTaskModel.TaskChoice. The exit
 * button sends the run's results through JumpOverCommand. The continue button resumes the run and
 * restores normal time.
 */
using UnityEngine;

/// <summary>
/// 游戏暂停界面
/// </summary>
public class GamePauseView : View {
	
	//不可变量
	public UILabel MissionName;
	public UILabel MissionRewardNum;
	public UILabel MissionNeedNum;
	public UILabel MissionNowNum;
	
	#region Unity Method
	void OnEnable () {
		Time.timeScale = 0;
		if(ObjectManager.MyTaskModel.TaskChoice != null)
		{
			Time.timeScale = 0;
			MissionName.text = "当前任务/" + ObjectManager.MyTaskModel.TaskChoice.SimpleDescription;
			MissionRewardNum.text = "任务奖励/" + ObjectManager.MyTaskModel.TaskChoice.RewardCoins;
			MissionRewardNum.text += "金币";
			string str = "当前完成/";
			// Progress comes from the live run for score, coin and floor tasks, and from the
			// task's TimesCurrent for counted tasks. HavePet and HaveLevel keep only the prefix,
			// and any other type shows a row of dots instead.
			switch(ObjectManager.MyTaskModel.TaskChoice.LogType){
			case LogRecordTypes.HaveScore:
				str += ObjectManager.MyMeldaraModel.Score.ToString();
				str += "分";
				break;
			case LogRecordTypes.HavePet:
				break;
			case LogRecordTypes.HaveLevel:
				break;
			case LogRecordTypes.HaveCoin:
				str += ObjectManager.MyMeldaraModel.Coin.ToString();
				str += "金币";
				break;
			case LogRecordTypes.HaveArrive:
				str += ObjectManager.MyMeldaraModel.PosLevel.ToString();
				str += "层";
				break;
			case LogRecordTypes.GetScore:
				str += ObjectManager.MyMeldaraModel.Score.ToString();
				str += "分";
				break;
			case LogRecordTypes.GetEnterFever:
				// GetEnterFever and GetClear treat TaskChoice as TaskAccumData in order to read
				// its counter.
				str += (ObjectManager.MyTaskModel.TaskChoice as TaskAccumData).TimesCurrent.ToString();
				str += "次超级奖励";
				break;
			case LogRecordTypes.GetCoin:
				str += ObjectManager.MyMeldaraModel.Coin.ToString();
				str += "金币";
				break;
			case LogRecordTypes.GetClear:
				str += (ObjectManager.MyTaskModel.TaskChoice as TaskAccumData).TimesCurrent.ToString();
				str += "次通吃";
				break;
			default:
				str = "..........";
				break;
			}
			MissionNowNum.text = str;
		}
		else
		{
			MissionName.text = "当前无任务";
			MissionNowNum.text = string.Empty;
			MissionRewardNum.text = string.Empty;
		}
	}
	#endregion
	
	#region button事件
	
	/// <summary>
	/// 游戏界面点击了游戏退出按钮
	/// </summary>
	private void MyExitButton()
	{
		new JumpOverCommand().Excute(ObjectManager.MyMeldaraModel.Score.ToString(),ObjectManager.MyMeldaraModel.Coin.ToString(),
		                                     ObjectManager.MyMeldaraModel.Exp.ToString(),ObjectManager.MyMeldaraModel.PosLevel.ToString(),AchiModel.EnterfeverTimes.ToString(),
		                                     ObjectManager.MyFrdModel.GetFrdsBeatedList(), AchiModel.ClearTimes.ToString(), ObjectManager.MyMeldaraModel.RescuseTimes.ToString());
		// Cleared after its value has been sent, so the next run starts counting from zero.
		ObjectManager.MyMeldaraModel.RescuseTimes = 0;
	}
	
	/// <summary>
	/// 游戏界面点击了继续游戏按钮
	/// </summary>
	private void MyGoOnButton()
	{
		new PauseJumpingCommand().Retrograde();
		transform.gameObject.SetActive(false);
		// Time stays frozen while the rescue notice is still showing.
		if(!transform.parent.GetComponent<NoticeView>().RescueNoticView.gameObject.activeSelf)
			Time.timeScale = 1;
	}
	#endregion
}
