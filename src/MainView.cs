/*
 * Drives the main menu: the top bar of experience, diamonds, coins and cream, the bottom menu, the
 * notice badges, and the buttons that change screens or start a run. On the first enable it hides
 * Break and subscribes to model fields and events. After that, each enable and each UIMainChange
 * event calls SetData, which redraws the counts and starts two coroutines that animate the top and
 * bottom bars to suit SceneManager.SubState. Starting a run goes from MyBeginButton, to
 * GameStartEvent on the ActionGameReady reply, to PlayEnerfyEffect, which issues
 * StartJumpingCommand.
 */
using UnityEngine;
using System.Collections;

public class MainView : View {

	public GameObject Break;

	public UILabel DiamondLable;
	public UILabel CoinNumLable;
	public UILabel CreamNumLable;
	public UILabel ExpNumLable;
	public UILabel ExtraEnergyLable;
	public UISprite BeginWordSprite;

	public GameObject ExpObject;
	public GameObject DiamondObject;
	public GameObject CoinObject;
	public GameObject CreamObject;
	public GameObject TopObject;
	public GameObject MenuGroup;
	public GameObject NoticeAchiGetNumItem;
	public UILabel NoticeAchiGetNumLable;

	public UILabel NoticeMessageNumLabel;
	public GameObject MessageNumGroup;

	public UILabel LVLable;
	public UISprite GetExpBarSprite;

	public NumChangeAnim CoinAddView;
	public NumChangeAnim DiamondAddView;
	public NumChangeAnim CreamAddView;

	/// <summary>
	/// Guards the one-time setup in OnEnable, so handlers are bound only once per instance.
	/// </summary>
	private bool hasRegist;
	private float m_scrollDeltaTime = 0.1f;

	void OnEnable() {
		if (!hasRegist) {
			// Break starts hidden; GameStartEvent shows it only after a successful start reply.
			Break.SetActive(false);
			RegistEventHandle();
			hasRegist = true;
		}
		// Before network data has loaded there is nothing to draw; LoginInitEvent can run OnEnable
		// again to fill the view.
		if(Service.HasLoadNetData && ObjectManager.MyPkgModel != null){
			SetData(null);
			RaiseEvent(NotifyEventTypes.UIMainViewEnable.ToString(), null);
		}
	}

	public void SetData(NotifyArgs e)
	{
		if(ObjectManager.MyPkgModel != null)
		{
			ShowExp();
			CoinNumLable.text = ObjectManager.MyPkgModel.Coin.ToString();
			DiamondLable.text = ObjectManager.MyPkgModel.Diamond.ToString();
			CreamNumLable.text = ObjectManager.MyPkgModel.Cream.ToString();
			BeginWordSprite.gameObject.SetActive(true);

			// The achievement badge appears only while AchiOKCount is above zero.
			if (ObjectManager.MyAchiModel.AchiOKCount() > 0)
			{
				NoticeAchiGetNumItem.SetActive(true);
				NoticeAchiGetNumLable.text = ObjectManager.MyAchiModel.AchiOKCount().ToString();
			}
			else
			{
				NoticeAchiGetNumItem.SetActive(false);
			}
			// StartCoroutine needs an active object, so the bar animations are skipped when
			// SetData runs from an event while the view is hidden.
			if(gameObject.activeInHierarchy)
			{
				StartCoroutine(ChangeMainState());
				StartCoroutine(ChangeMainDownState());
			}

			if(ObjectManager.MyPkgModel.MessageCount > 0)
			{
				NoticeMessageNumLabel.text = ObjectManager.MyPkgModel.MessageCount.ToString();
				MessageNumGroup.SetActive(true);
			}
			else{
				MessageNumGroup.SetActive(false);
			}
		}
	}

	private IEnumerator ChangeMainState(){
		// Waits 0.1 seconds before reading SceneManager's states. The whole layout change happens
		// only when the main state is MainView.
		yield return new WaitForSeconds(0.1f);
		Transform diamondTransform = DiamondObject.transform;
		if(SceneManager.MainState == UIStatus.MainView){
		// Each branch plays TopItemChange and acts at the clip's halfway point. It places the left
		// item at x -180 and, in some branches, the right item at x 200, using the diamond item's
		// y and z. It then shows the new items and, 0.01 seconds later, hides the leftover ones.
		// The shop screens pair diamonds with coins, or with cream when the shop is in Pet mode.
		if( SceneManager.SubState == UIMainSubStatus.DiamondShop
		|| SceneManager.SubState == UIMainSubStatus.Shop
		|| SceneManager.SubState == UIMainSubStatus.AvartarInfo
		|| SceneManager.SubState == UIMainSubStatus.Mission){
				//点击了钻石部分
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				diamondTransform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				(CoinObject.transform).localPosition  = new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				DiamondObject.SetActive(true);
				if(SceneManager.MyShopStatus == ShopStatus.Pet)
				{
					CreamObject.SetActive(true);
					CoinObject.SetActive(false);
				}
				else
				{
					CreamObject.SetActive(false);
					CoinObject.SetActive(true);
				}
				yield return new WaitForSeconds(.01f);
				ExpObject.SetActive(false);
		}else if( SceneManager.SubState == UIMainSubStatus.CreamShop)
		{
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				diamondTransform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				DiamondObject.SetActive(true);
				yield return new WaitForSeconds(.01f);
				CoinObject.SetActive(false);
				ExpObject.SetActive(false);
				CreamObject.SetActive(true);
		}
		else if( SceneManager.SubState == UIMainSubStatus.Ready){
				//点击了经验条部分
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				ExpObject.transform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				(DiamondObject.transform).localPosition  = new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				DiamondObject.SetActive(true);
				yield return new WaitForSeconds(.01f);
				CoinObject.SetActive(false);
				ExpObject.SetActive(true);
				CreamObject.SetActive(false);
		}else if(SceneManager.SubState == UIMainSubStatus.CoinShop){
			//在主界面点击了金币购买按钮
			TopObject.animation.Play("TopItemChange");
			yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				DiamondObject.transform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				CoinObject.transform.localPosition  = new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				DiamondObject.SetActive(true);
				CoinObject.SetActive(true);
				yield return new WaitForSeconds(.01f);
				ExpObject.SetActive(false);
				CreamObject.SetActive(false);
		}else{
			//其他情况
			TopObject.animation.Play("TopItemChange");
			yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
			// Any other sub-state leaves only the experience item, placed at x -180.
			ExpObject.transform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
			ExpObject.SetActive(true);
			yield return new WaitForSeconds(.01f);
			DiamondObject.SetActive(false);
			CoinObject.SetActive(false);
			CreamObject.SetActive(false);
		}
		// Full-screen sub-states hide the whole top bar; every other sub-state shows it.
		if(SceneManager.SubState == UIMainSubStatus.PersonalInfo
			|| SceneManager.SubState == UIMainSubStatus.Help
			|| SceneManager.SubState == UIMainSubStatus.Propaganda
			|| SceneManager.SubState == UIMainSubStatus.DaylyFever)
		{
			TopObject.SetActive(false);
		}else{
			TopObject.SetActive(true);
		}
	}
	}

	/// <summary>
	/// Slides the bottom menu out for the same full-screen sub-states, and for the shop in Avatar,
	/// Pet or Growing mode; for everything else it slides the menu back in. The activeSelf checks
	/// keep an animation from replaying when the menu is already in the wanted state.
	/// SetActive(false) runs only after the out clip has played for its full length.
	/// </summary>
	private IEnumerator ChangeMainDownState()
	{
		yield return new WaitForSeconds(0.1f);
		if(SceneManager.SubState == UIMainSubStatus.PersonalInfo
			|| SceneManager.SubState == UIMainSubStatus.Help
			|| SceneManager.SubState == UIMainSubStatus.Propaganda
			|| SceneManager.SubState == UIMainSubStatus.DaylyFever)
		{
			if(MenuGroup.activeSelf)
			{
				MenuGroup.animation.Play("BottomItemOut");
				yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemOut").length);
				MenuGroup.SetActive(false);
			}
		}else if(SceneManager.SubState == UIMainSubStatus.Shop)
		{
			if(SceneManager.MyShopStatus == ShopStatus.Avatar
				|| SceneManager.MyShopStatus == ShopStatus.Pet
				|| SceneManager.MyShopStatus == ShopStatus.Growing)
			{
				if(MenuGroup.activeSelf)
				{
					MenuGroup.animation.Play("BottomItemOut");
					yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemOut").length);
					MenuGroup.SetActive(false);
				}
			}else{
				if(!MenuGroup.activeSelf)
				{
					// Activated before playing, since the animation of an inactive object does not
					// run.
					MenuGroup.SetActive(true);
					MenuGroup.animation.Play("BottomItemIn");
					yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemIn").length);
				}
			}
		}
		else {
			if(!MenuGroup.activeSelf)
			{
				MenuGroup.SetActive(true);
				MenuGroup.animation.Play("BottomItemIn");
				yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemIn").length);
			}
		}
	}

	/// <summary>
	/// When not ready, a press only switches to the Ready sub-screen. A press while ready checks
	/// that coins cover both selected items. For example, prices of 100 and 200 need 300 coins: 250
	/// coins shows the notice, while 300 starts GamePrepareCommand.
	/// </summary>
	private void MyBeginButton()
	{
		if(SceneManager.isReady)
		{
			int needCoin = 0;
			needCoin += SceneManager.GetObjectPrice(SceneManager.SelectedItem[0]) + SceneManager.GetObjectPrice(SceneManager.SelectedItem[1]);
			if(needCoin <= ObjectManager.MyPkgModel.Coin)
			{
				// Hidden while the start request is pending; GameStartEvent or PlayEnerfyEffect
				// shows it again.
				BeginWordSprite.gameObject.SetActive(false);
				new GamePrepareCommand().Excute();
			}
			else
			{
				SceneManager.UINotice(UINoticeStatus.OneButtonNotice, CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughCoinContent), string.Empty);
			}
		}else{
			SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
		}
	}

	void Cancel() {
		SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
	}

	private void MyMissionButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Mission, UIGameOverSubStatus.Countting);
	}
	
	private void MySettingButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Setting, UIGameOverSubStatus.Countting);
	}

	private void MyShopButton()
	{
		// Pressing the shop button while already in the Avatar shop does nothing.
		if(SceneManager.MainState == UIStatus.MainView
			&& SceneManager.SubState == UIMainSubStatus.Shop
			&& SceneManager.MyShopStatus == ShopStatus.Avatar)
		{
			return;
		}
		SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Shop, UIGameOverSubStatus.Countting);
	}
	private void MyMessageBoxButton()
	{
		ObjectManager.MyPkgModel.RqtUpdateMsgList();
	}
	
	private void ExpChangeHandle(NotifyArgs e)
	{
		ShowExp();
	}

	/// <summary>
	/// The experience percentage, the level and the experience bar, as SetData and each change of
	/// experience show them.
	/// </summary>
	private void ShowExp()
	{
		// The percentage truncates toward zero: Exp 30 of ExpNeed 120 gives 25%, and 119 of 120
		// gives 99%.
		ExpNumLable.text = (((int)(((float)ObjectManager.MyPkgModel.Exp / (float)ObjectManager.MyPkgModel.ExpNeed) * 100))).ToString() + "%";
		LVLable.text = ObjectManager.MyPkgModel.Level.ToString();
		Transform LVbarTransform = GetExpBarSprite.transform;
		// Bar width is 258 times the fraction, plus 0.01. So 30 of 120 gives 64.51, and zero
		// experience gives 0.01.
		LVbarTransform.localScale = new Vector3(((258 * ((float)ObjectManager.MyPkgModel.Exp / (float)ObjectManager.MyPkgModel.ExpNeed))) + 0.01f, LVbarTransform.localScale.y, LVbarTransform.localScale.z);
	}

	/// <summary>
	/// Shows a toast only for gains and plays the change animation for any nonzero change while it
	/// is visible. It always rewrites the label from the model, so the label is updated even when e
	/// is null.
	/// </summary>
	private void CoinChangeHandle(NotifyArgs e)
	{
		if(e != null)
		{
			NumChangeArgs args = e as NumChangeArgs;
			if(args.Num > 0)
			{
				SceneManager.ShowToast("icon_jinbi", "获得" + args.Num.ToString() + "金币");
			}
			if(CoinAddView.gameObject.activeInHierarchy  && args.Num != 0){
				// Passes the new total and the change; NumChangeAnim derives the starting number
				// from these two values.
				CoinAddView.ChangeCount(ObjectManager.MyPkgModel.Coin,args.Num);
			}
		}
		CoinNumLable.text = ObjectManager.MyPkgModel.Coin.ToString();
	}
	
	private void AchiCompleteConfirmEvent(NotifyArgs e)
	{
		// Reaches the sibling SubView through the parent in order to refresh its MissionView.
		this.transform.parent.GetComponent<SubView>().MissionView.SetData();
	}

	/// <summary>
	/// Reruns OnEnable, so the view can draw if it was enabled before network data had loaded.
	/// </summary>
	public void LoginInitEvent(NotifyArgs e)
	{
		OnEnable();
	}

	private void DiamondChangeHandle(NotifyArgs e)
	{
		if(e != null)
		{
			NumChangeArgs args = e as NumChangeArgs;
			if(args.Num > 0)
			{
				SceneManager.ShowToast("icon_zuanshi", "获得" + args.Num.ToString() + "钻石");
			}
			// Unlike the coin handler, this plays the animation even for a zero change.
			if(DiamondAddView.gameObject.activeInHierarchy){
				DiamondAddView.ChangeCount(ObjectManager.MyPkgModel.Diamond,args.Num);
			}
		}
		DiamondLable.text = ObjectManager.MyPkgModel.Diamond.ToString();
	}

	/// <summary>
	/// CreamNumLable is refreshed on every call, like the coin and diamond labels.
	/// </summary>
	private void CreamChangeHandle(NotifyArgs e)
	{
		if(e != null)
		{
			NumChangeArgs args = e as NumChangeArgs;
			if(args.Num > 0)
			{
				SceneManager.ShowToast("icon_jinghua", "获得" + args.Num.ToString() + "宠物精华");
			}
			if(CreamAddView.gameObject.activeInHierarchy){
				CreamAddView.ChangeCount(ObjectManager.MyPkgModel.Cream,args.Num);
			}
		}
		CreamNumLable.text = ObjectManager.MyPkgModel.Cream.ToString();
	}

	private void GameStartEvent(NotifyArgs e)
	{
		// On success, the reply's ItemID carries the JSON that PlayEnerfyEffect reads.
		ReturnRetErrorEventArgs returnE = e as ReturnRetErrorEventArgs;
		if(returnE.RetType == RET_TYPE.SUCCESS)
		{
			// Break is shown while the start sequence runs and is hidden again on any failure.
			Break.SetActive(true);
			StartCoroutine(PlayEnerfyEffect(e));
		}else{
			// Only these two errors show the restart warning; every failure restores the start
			// sprite.
			if(returnE.RetType == RET_TYPE.ERROR_GAME_LIVE
			   || returnE.RetType == RET_TYPE.ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN)
			{
				SceneManager.UINotice(UINoticeStatus.Warming, CommonTools.LanguageEnumToContentString(LanguageType.GameRestartContent), string.Empty);
			}
			BeginWordSprite.gameObject.SetActive(true);
			Break.SetActive(false);
		}
	}

	/// <summary>
	/// Replaces the plain loading notice with the pet loading notice and waits two seconds. It then
	/// builds ChooseData from the boost IDs and starts the run.
	/// </summary>
	private IEnumerator PlayEnerfyEffect(NotifyArgs e)
	{
		SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
		ReturnRetErrorEventArgs _ReturnRetErrorEventArgs = e as ReturnRetErrorEventArgs;
		SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
		SceneManager.UINotice(UINoticeStatus.LoadingWithPet, string.Empty, string.Empty);
		yield return new WaitForSeconds(2f);
		BeginWordSprite.gameObject.SetActive(true);
		// ItemID is converted to a list of strings, and each entry must parse as an int. Entries 3
		// and 7 give BoostIDs 3 and 7, while a non-numeric entry makes int.Parse throw.
		object obj = JsonConvertor<object>.Json2Object(_ReturnRetErrorEventArgs.ItemID);
		string[] Items = ObjectConvertor<object>.Object2ListString(obj);
		ChooseData data = new ChooseData();
		data.BoostIDs = new System.Collections.Generic.List<int>();
		for(int i = 0; i < Items.Length; i++)
		{
			data.BoostIDs.Add(int.Parse(Items[i]));
		}
		new StartJumpingCommand().Execute(data);
	}

	private void MyGoToDiamondShop()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DiamondShop, UIGameOverSubStatus.Countting);
	}

	/// <summary>
	/// 去购买金币
	/// </summary>
	private void MyBuyCoinButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting);
	}

	private void MyBuyCreamButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CreamShop, UIGameOverSubStatus.Countting);
	}

	void UpdateMailCountHandle(NotifyArgs e)
	{
		// Badge visibility follows args.mailCount, but the number shown is read from
		// MyPkgModel.MessageCount.
		EventMailCountArgs args = (EventMailCountArgs)e;
		if(args.mailCount > 0)
		{
			NoticeMessageNumLabel.text = ObjectManager.MyPkgModel.MessageCount.ToString();
			MessageNumGroup.SetActive(true);
		}
		else{
			MessageNumGroup.SetActive(false);
		}
	}

	/// <summary>
	/// Uses the same badge logic as SetData, run when an achievement gift is received.
	/// </summary>
	void AchiCountEvent(NotifyArgs e)
	{
		if(ObjectManager.MyAchiModel.AchiOKCount() > 0)
		{
			NoticeAchiGetNumItem.SetActive(true);
			NoticeAchiGetNumLable.text = ObjectManager.MyAchiModel.AchiOKCount().ToString();
		}
		else
		{
			NoticeAchiGetNumItem.SetActive(false);
		}
	}

	void OnTaskClick()
	{
		SceneManager.UINotice(UINoticeStatus.ChallengeTask, string.Empty, string.Empty);
	}

	/// <summary>
	/// BindModel ties four named MyPkgModel fields to their handlers. AddEventHandler subscribes to
	/// named events, including UIMainChange, which redraws the view through SetData.
	/// </summary>
	void RegistEventHandle()
	{
		BindModel (ObjectManager.MyPkgModel, "Experience", ExpChangeHandle);
		BindModel (ObjectManager.MyPkgModel, "Coin", CoinChangeHandle);
		BindModel (ObjectManager.MyPkgModel, "Diamond", DiamondChangeHandle);
		BindModel (ObjectManager.MyPkgModel, "Cream", CreamChangeHandle);
		AddEventHandler (NotifyEventTypes.ActionCompleteAchievement.ToString(),AchiCompleteConfirmEvent);
		AddEventHandler (NotifyEventTypes.ActionGameReady.ToString(),GameStartEvent);
		AddEventHandler (NotifyEventTypes.ActionUpdateMailCount.ToString (), UpdateMailCountHandle);
		AddEventHandler (NotifyEventTypes.ActionRecieveAchievementGift.ToString (), AchiCountEvent);
		AddEventHandler(NotifyEventTypes.UIMainChange.ToString(), SetData);
	}
}
