/*
 * Shows the current stage of the daily challenge task held in
 * ObjectManager.MyPkgModel.ChallengeTaskData and lets the player claim its prize. Each enable
 * registers the two event handlers once and then calls setData. While needValue is still null,
 * setData shows the loading notice and requests the task; otherwise it fills the labels. The
 * handlers for the task reply and the prize reply call setData again, so the view always redraws
 * from the model rather than from the event arguments.
 */
using UnityEngine;

public class ChallengeTaskView : View {
	public UILabel stageLabel;
	public UILabel PromptLabel;
	public UILabel awardCount;
	public UILabel ProgressLable;
	public Transform Progress;

	public UIButton ComButton;

	/// <summary>
	/// Guards RegEvent, so reopening the view does not add the handlers a second time.
	/// </summary>
	private bool hasReg = false;
	void OnEnable()
	{
		if (!hasReg)RegEvent();
		setData ();
	}

	void RegEvent()
	{
		AddEventHandler(NotifyEventTypes.ActionGetChallengeTask.ToString(),GetChallengeTask);
		AddEventHandler(NotifyEventTypes.ActionGetChallengeTaskPrize.ToString(),GetChallengeTaskPrize);
		hasReg = true;
	}

	public void setData()
	{
		if (ObjectManager.MyPkgModel.ChallengeTaskData.needValue != null)
		{
			int myvalue = ObjectManager.MyPkgModel.ChallengeTaskData.value;
			// stage is a zero-based index into needValue, so reaching its length means no stage is
			// left; the view closes instead of indexing past the end.
			if (ObjectManager.MyPkgModel.ChallengeTaskData.stage >= ObjectManager.MyPkgModel.ChallengeTaskData.needValue.Length)
			{
				SceneManager.ShowToast(string.Empty,"每日挑战任务已全部完成");
				SceneManager.UINotice(UINoticeStatus.CloseChallengeTask, string.Empty, string.Empty);
				return;
			}
			int needValue = int.Parse(ObjectManager.MyPkgModel.ChallengeTaskData.needValue[ObjectManager.MyPkgModel.ChallengeTaskData.stage]);

			stageLabel.text = (ObjectManager.MyPkgModel.ChallengeTaskData.stage + 1) + "/" + ObjectManager.MyPkgModel.ChallengeTaskData.totalStage;
			PromptLabel.text = ObjectManager.MyPkgModel.ChallengeTaskData.msg;
			awardCount.text = "x" + ObjectManager.MyPkgModel.ChallengeTaskData.kprize;
			ProgressLable.text = myvalue + "/" + needValue;
			// Bar width is the completed fraction, capped at 1, times 340. A value of 50 against
			// 100 gives 170, and a value of 150 against 100 still gives 340.
			Progress.localScale = new Vector3(Mathf.Min((float)myvalue/(float)needValue,1) * 340,44,0);
			if (myvalue >= needValue)
			{
				ComButton.transform.GetComponentInChildren<UILabel>().text = "完成任务";
				ComButton.transform.GetComponentInChildren<UISprite>().spriteName = "btn_lansegoumai";
				ComButton.isEnabled = true;
			}
			else
			{
				ComButton.transform.GetComponentInChildren<UILabel>().text = "未完成";
				ComButton.transform.GetComponentInChildren<UISprite>().spriteName = "btn_Taskhuiseanniu";
				ComButton.isEnabled = false;
			}
		
		}
		else
		{
			SceneManager.UINotice(UINoticeStatus.Loading,string.Empty,string.Empty);
			new ChallengeTaskRequestCommand().Excute();
		}
	}

	/// <summary>
	/// 关闭挑战任务界面
	/// </summary>
	void CloseTaskView()
	{
		SceneManager.UINotice(UINoticeStatus.CloseChallengeTask, string.Empty, string.Empty);
	}

	/// <summary>
	/// 完成任务领取奖励
	/// </summary>
	void CompleteTask()
	{
		SceneManager.UINotice(UINoticeStatus.Loading,"",string.Empty);
		new ChallengeTaskPrizeRequestCommand().Excute();
	}

	void GetChallengeTaskPrize(NotifyArgs e)
	{
		RaiseEvent(NotifyEventTypes.ActionGetChallengeTask.ToString(), null);
		setData ();
	}

	void GetChallengeTask(NotifyArgs e)
	{
		if (this.gameObject.activeSelf) {
			setData ();
		}
	}
}
