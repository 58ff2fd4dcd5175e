/*
 * Runs the pre-game screen where boosts are picked and the player's avatar and pet are shown.
 * Start builds one SelectObject per entry in BoostList. When net data is loaded, each enable
 * clears the scene's selected list and rebuilds the display, and every enable requests
 * challenge-task data. SelectObject.OnSelectItem calls ItemSelect, which keeps
 * SceneManager.m_selectedItem and charges only for boosts not in stock; ChangeSelectedItemState
 * works on the SelectedItem ID array instead. MyBeginButton sends GamePrepareCommand only when the
 * m_selectedItem total fits the diamonds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
public class ReadyView : View
{
	public UIGrid SelectGrid;
	public UILabel PriceLable;
	public UILabel PetButtonLabel;
	public GameObject Break;
	public GameObject PetGroup;
	public GameObject PlayerGroup;
	public UIDraggablePanel dragPanel;
	public GameObject NoPetSprite;
	private List<SelectObject> m_selectObjects = new List<SelectObject>();
	private bool hasRegist;
	private GameObject PetAvatar;
	private GameObject CurrentAvatar;
	public UISprite taskNotifier;
	public GameObject ButtonAnimationObject;
	
	#region private method
	private void CreateAnSelectItem(BoostData data)
	{
		// Setting MyReadyView lets the item's OnSelectItem route back to ItemSelect on this view.
		GameObject currObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/SelectItem"));
		SelectObject selectObject = currObject.GetComponent<SelectObject>();
		
		currObject.transform.parent = SelectGrid.transform;
		currObject.transform.localScale = new Vector3(1f, 1f, 1f);
		currObject.transform.localPosition = new Vector3(0f, 0f, -1f);
		
		m_selectObjects.Add(selectObject);
		selectObject.MyReadyView= this;
		selectObject.MyData = data;
		selectObject.SetData();
	}
	
	/// <summary>
	/// Returns the owned count of a boost, or 0 when no boost has that ID.
	/// </summary>
	int GetBoostItemNumByID(int ID)
	{
		
		BoostData record = ObjectManager.MyPkgModel.BoostList.FirstOrDefault(item => item.ID == ID);
		if (record == null)
			return 0;
		else
			return record.OwnCount;
	}

	#endregion

	void Start()
	{
		for (int i = 0; i < ObjectManager.MyPkgModel.BoostList.Count; i ++)
		{
			CreateAnSelectItem(ObjectManager.MyPkgModel.BoostList[i]);
		}
		
		
		int totalPrice = 0;
		// Expects SelectedItem to hold at least two entries; N0 formats the total with group
		// separators and no decimals.
		totalPrice += SceneManager.GetObjectPrice(SceneManager.SelectedItem[0]);
		totalPrice += SceneManager.GetObjectPrice(SceneManager.SelectedItem[1]);
		PriceLable.text =totalPrice.ToString("N0");
		
		SelectGrid.Reposition();
	}
	
	void OnEnable()
	{
		if (!hasRegist)
		{
			RegistEventHandle();
			hasRegist = true;
		}
		if (Service.HasLoadNetData && ObjectManager.MyPkgModel != null)
		{
			// Clearing the list first keeps it in step with SetData, which resets every
			// SelectObject to unselected.
			SceneManager.m_selectedItem.Clear();
			SetData();
			
			StartCoroutine(ShowButtonAnimationObject());
		}	
		// request info from the server		
		new ChallengeTaskRequestCommand().Excute();		
	}
	
	private IEnumerator ShowButtonAnimationObject()
	{
		// Turning the object off and on again after 0.1 s makes its components run their enable
		// logic afresh.
		ButtonAnimationObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		ButtonAnimationObject.SetActive(true);
	}
	
	float tempTime = 0f;
	void Update()
	{
			
		if (CurrentAvatar != null)
		{
			if (!CurrentAvatar.transform.FindChild("Avatar").animation.isPlaying)
			{
				// Range gives 0 to 9, so while the avatar is idle it plays Show for 1 or 2, Stand2
				// for 3 or 4, and Stand1 for the other six values.
				int ranNum = UnityEngine.Random.Range(0, 10);
				switch(ranNum) 
				{
					case 1:
					{
						CurrentAvatar.transform.FindChild("Avatar").animation.Play("Show");
						break;
					}
					case 2:
					{
						CurrentAvatar.transform.FindChild("Avatar").animation.Play("Show");
						break;
					}
					case 3:
					{
						CurrentAvatar.transform.FindChild("Avatar").animation.Play("Stand2");
						break;
					}
					case 4:
					{
						CurrentAvatar.transform.FindChild("Avatar").animation.Play("Stand2");
						break;
					}
					default:
					{
						CurrentAvatar.transform.FindChild("Avatar").animation.Play("Stand1");
						break;
					}
				}
			}
		}
			
			
	}
	
	private void SetData()
	{
		for (int i = 0; i < m_selectObjects.Count; i ++)
		{
			m_selectObjects[i].SetData();
		}
		
		// Old avatars are destroyed first, so repeated enables do not stack copies under the
		// groups.
		if (PetAvatar != null)
		{
			Destroy(PetAvatar);
		}
		if (CurrentAvatar != null)
		{
			Destroy(CurrentAvatar);
		}
		
		PetData currPetData = ObjectManager.MyPkgModel.PetList.Find(item => { return item.IsUsing == true;});
		if (currPetData != null)
		{
			PetAvatar = PetViewFactory.Instance.CreatPet(ModelFactory.GetPetModelByData(currPetData));				
			CommonTools.ChangeGameObjectAndItsChildLayer(PetAvatar, "UI");
			PetAvatar.transform.parent = PetGroup.transform;
			PetAvatar.transform.localPosition = new Vector3(0, 150, -10);
			PetAvatar.transform.localEulerAngles = new Vector3(0f, 0f, 0);
			Vector3 ScalePetByQuality = PetViewFactory.Instance.ScalePetByQuality(currPetData);
			PetAvatar.transform.localScale = new Vector3(10f * ScalePetByQuality.x, 10 * ScalePetByQuality.y, 1);
		}		
			
		// An avatar marked IsUsing must exist, as its AvatarID is read without a check.
		AvatarData currAvatarData = ObjectManager.MyPkgModel.AvatarList.Find(item => { return item.IsUsing == true;});
		CurrentAvatar = AvatarFactory.Instance.GetAvatarByID(currAvatarData.AvatarID);
		CommonTools.ChangeGameObjectAndItsChildLayer(CurrentAvatar, "UI");
		CurrentAvatar.transform.parent = PlayerGroup.transform;
		CurrentAvatar.transform.localPosition = new Vector3(0, 60, -10);
		CurrentAvatar.transform.localEulerAngles = new Vector3(0f,180,0);
		CurrentAvatar.transform.localScale = new Vector3(18f, 18, 1);
		
		CurrentAvatar.transform.FindChild("Avatar").animation.Play("Show");
		
		// Without a pet, only PlayerGroup is moved, and PetGroup keeps whatever position it had.
		if (currPetData != null)
		{
			PetButtonLabel.text = "更换宠物";
			NoPetSprite.gameObject.SetActive(false);
			PetGroup.transform.localPosition = new Vector3(140f, -910f, 0f);
			PlayerGroup.transform.localPosition = new Vector3(-140f, -910f, 0f);
		}
		else
		{
			PetButtonLabel.text = "购买宠物";
			NoPetSprite.gameObject.SetActive(true);
			PlayerGroup.transform.localPosition = new Vector3(-140f, -910f, 0f);
		}
	}
	

	
	/// <summary>
	/// Returns the first SelectObject with that boost ID, or null.
	/// </summary>
	private SelectObject GetObjectByItemId(int ItemId)
	{
		SelectObject result = null;
		foreach (SelectObject item in m_selectObjects)
		{
			if (item.MyData.ID == ItemId)
			{
				result = item;
				break;
			}
		}
		return result;
	}
	
	/// <summary>
	/// Boosts in stock cost nothing. With A owned twice at price 500 and B owned none at 300, both
	/// selected, the total is 300.
	/// </summary>
	private int GetSelectItemTotalPrice()
	{
		int result = 0;
		foreach (SelectObject item in SceneManager.m_selectedItem)
		{
			if (item.MyData.OwnCount > 0)
				continue;
			result += item.MyData.Price;
		}		
		return result;
	}
	
	/// <summary>
	/// Does nothing for an unknown ID; a level-locked boost shows a toast and is drawn unselected.
	/// </summary>
	public void ItemSelect(int itemID, bool bSelectItem)
	{
		BoostData data = ObjectManager.MyPkgModel.BoostList.FirstOrDefault(item => item.ID == itemID);
		SelectObject selectData = GetObjectByItemId(itemID);
		if (data == null)
			return ;
		if (data.LevelLimit > ObjectManager.MyPkgModel.Level)
		{
			SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.ItemNeedsLevel_ItemName_Level).Replace("{0}", data.Name_Simple).Replace("{1}", data.LevelLimit.ToString()));
			selectData.SetSelected(false);
			return ;
		}
			
		// Selecting a stocked boost shows one less in stock. Otherwise its price must fit the
		// diamonds left after the already selected unstocked boosts. With 1000 diamonds and 600
		// committed, a price of 500 fails, and a notice offers the first entry of DiamondItemList.
		if (bSelectItem)
		{
			if (data.OwnCount > 0)
			{
				int res = data.OwnCount - 1;
				selectData.RefreshInventoryCount(res);
				selectData.SetSelected(true);
				SceneManager.m_selectedItem.Add(selectData);
				
			}			
			else
			{
				int priceTag = SceneManager.CheckPrice(itemID);
				if (priceTag <= ObjectManager.MyPkgModel.Diamond - GetSelectItemTotalPrice())
				{
					selectData.SetSelected(true);
					SceneManager.ShowToast(string.Empty, SceneManager.GetObjectDetail(itemID));
					SceneManager.m_selectedItem.Add(selectData);
				}
				else
				{	
					SceneManager.RMBPayNotice("钻石不足", ObjectManager.MyPkgModel.DiamondItemList[0].GoodsPrice.ToString(), ObjectManager.ConvertPayID[ObjectManager.MyPkgModel.DiamondItemList[0].ItemID].ToString(), 
						new OKButton(() => { ObjectManager.MyPkgModel.RqtBuyDiamond(ObjectManager.MyPkgModel.DiamondItemList[0].ItemID.ToString(), "1");}));
					selectData.SetSelected(false);
				}
				
			}
		}
		else
		{
			// reset data sets
			selectData.SetData();
			// SetData above restores the full stock count and clears the checkbox before the item
			// leaves the selected list.
			SceneManager.m_selectedItem.Remove(selectData);
			selectData.SetSelected(false);
		}
		PriceLable.text = GetSelectItemTotalPrice().ToString("N0");
	}
	
	private void MyBeginButton()
	{
		// check money
		int totalPrice = 0;
		totalPrice = GetSelectItemTotalPrice();

		// Uses the same total that ItemSelect shows, so stocked boosts add nothing to this check.
		if (totalPrice <= ObjectManager.MyPkgModel.Diamond)
		{
			new GamePrepareCommand().Excute();
		}
		else
		{
			Break.SetActive(true);
			SceneManager.UINotice(UINoticeStatus.OneButtonNotice, CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughDiamondContent), string.Empty);
		}
	}
	
	private void OnHelpButtonClick()
	{
		SceneManager.UIChangeToHelp(HelpType.Prop, false, ShopPetStatus.Egg);
	}
	
	private void MyReturnButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
	}
	
	private void ChangeAvatarButton()
	{
		SceneManager.UIChangeToShop(ShopStatus.Avatar, ShopPetStatus.Egg, true);
	}
	
	/// <summary>
	/// With no pets the shop opens at eggs; otherwise it opens at the pet list.
	/// </summary>
	private void ChangePetButton()
	{
		if (ObjectManager.MyPkgModel.PetList.Count < 1)
			SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg, false);
		else
			SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Pet, true);
	}
	
	private void Cancel()
	{
		SceneManager.UINotice(UINoticeStatus.CloseTwoButton, string.Empty, string.Empty);
	}
	
	
	private void MyBuyEnergyButton()
	{
	}
	#region CmdExcute
	
	private void RegistEventHandle()
	{
		AddEventHandler(NotifyEventTypes.ActionGetChallengeTask.ToString(), GetChallengeTask);
	}
	
	private void GetChallengeTask(NotifyArgs e)
	{
		ChallengeTaskData data = ObjectManager.MyPkgModel.ChallengeTaskData;
		
		// Stages 3 and above hide the task notifier. Below that, the stage indexes needValue, and
		// that entry is parsed as the int target that value must reach.
		if (data.stage >= 3)
		{
			taskNotifier.transform.parent.gameObject.SetActive(false);
			return;
		}
		
		if (data.value >= int.Parse(data.needValue[data.stage]))
		{
			taskNotifier.spriteName = "Icon_yiwancheng";
		}
		else
		{
			taskNotifier.spriteName = "icon_weiwanchang";
		}
	}
	
	private void SetButtonOutLine(SelectObject button, bool isHighLine)
	{
		if (isHighLine)
		{
			button.BGSprite.spriteName = "bg_5_1";
		}
		else
		{
			button.BGSprite.spriteName = "bg_5";
		}
	}
	
	private int GetSelectedPropPrice()
	{
		int totalPrice = 0;
		// Sums the prices of the IDs in SelectedItem that match a SelectObject and are not in
		// stock; a stocked or unmatched ID adds nothing.
		for (int i = 0; i < SceneManager.SelectedItem.Length; i++)
		{
			foreach (SelectObject item in m_selectObjects)
			{
				if (item.MyData.ID == SceneManager.SelectedItem[i])
				{
					if (item.MyData.OwnCount > 0)
					{
						break;
						
					}
					totalPrice += SceneManager.GetObjectPrice(SceneManager.SelectedItem[i]);
					break;
				}
			}
		}
		
		return totalPrice;
	}
	
	public void ChangeSelectedItemState(ItemTypes type, int friendButtonNum = 0)
	{
		var itemID = (int)type;
		BoostData data = ObjectManager.MyPkgModel.BoostList.FirstOrDefault(item => item.ID == itemID);
		
		// An ID with no boost record skips the level check and goes straight to SelectData.
		if (data == null)
		{
			SelectData(type, friendButtonNum);
			return;
		}
		
		if (data.LevelLimit >  ObjectManager.MyPkgModel.Level)
		{
			SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.ItemNeedsLevel_ItemName_Level).Replace("{0}", data.Name).Replace("{1}", data.LevelLimit.ToString()));
		}
		else
		{				
			// reset data sets
			SelectData(type, friendButtonNum);
		}
		
	}
	private void SelectData(ItemTypes type, int friendButtonNum)
	{
		
		int ItemClick = (int)type;
		int priceTag = SceneManager.CheckPrice(ItemClick);
		// This path compares the price with diamonds.
		if (priceTag <= ObjectManager.MyPkgModel.Diamond)
		{
			// ID 0 clears the slot given by friendButtonNum before SelectAnItem. This test uses
			// the full diamonds, without subtracting other selections.
			if (ItemClick == 0)
			{
				SceneManager.SelectedItem[friendButtonNum] = 0;
			}
			SceneManager.SelectAnItem(ItemClick);
		}
		else
		{
			// An unaffordable ID is removed from every slot, and the pay notice is offered only
			// for nonzero IDs.
			for (int i = 0; i < SceneManager.SelectedItem.Length; i ++)
			{
				if (SceneManager.SelectedItem[i] == ItemClick)
				{
					SceneManager.SelectedItem[i] = 0;
				}
			}
			
			if (ItemClick != 0)
			{
				SceneManager.RMBPayNotice("钻石不足", ObjectManager.MyPkgModel.DiamondItemList[0].GoodsPrice.ToString(), ObjectManager.ConvertPayID[ObjectManager.MyPkgModel.DiamondItemList[0].ItemID].ToString(), 
					new OKButton(() => { ObjectManager.MyPkgModel.RqtBuyDiamond(ObjectManager.MyPkgModel.DiamondItemList[0].ItemID.ToString(), "1");}));
			}
		}
		JudgeInventory();
		PriceLable.text = GetSelectedPropPrice().ToString("N0");
	}
	
	private void JudgeInventory()
	{
		
		// Unselected items show their full stock; selected items with no stock are not refreshed
		// in this pass.
		foreach (SelectObject item in m_selectObjects)
		{
			if (SceneManager.SelectedItem.Contains(item.MyData.ID))
			{
				// A selected item in stock shows one less than the owned count.
				if (item.MyData.OwnCount > 0)
				{
					int curCout = item.MyData.OwnCount - 1;
					item.RefreshInventoryCount(curCout);
				}
			}
			else
			{
				int curCout = item.MyData.OwnCount;
				item.RefreshInventoryCount(curCout);
			}
		}
	}
	#endregion
}
