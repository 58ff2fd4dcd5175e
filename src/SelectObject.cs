/*
 * Draws one boost slot on the ready screen from MyData and passes clicks back to it. SetData
 * resets the slot to unchecked and redraws the lock, price and stock count. SetSelected swaps the
 * background sprite, and OnSelectItem sends the checkbox state to MyReadyView.ItemSelect.
 */
using UnityEngine;

public class SelectObject : MonoBehaviour
{
	public ReadyView MyReadyView;
	public UISprite ItemSprite;
	public UISprite BGSprite;
	public UISprite OutLine;
	public UISprite CoinSprite;
	public UILabel NeedLevelLable;
	public UILabel PriceOrNumLable;
	public UILabel CountLabel;
	private UICheckbox CheckBox;
	public GameObject CountObject;
	public GameObject LockedGroup;
	public GameObject PriceGroup;
	public BoostData MyData;
	
	public void SetData()
	{
		OutLine.gameObject.SetActive(false);
		// The checkbox is looked up once and cached.
		if (CheckBox == null)
		{
			CheckBox = gameObject.GetComponent<UICheckbox>();
		}
		
		CheckBox.isChecked = false;
		SetSelected(CheckBox.isChecked);
		ItemSprite.spriteName = MyData.IconName;
		gameObject.name = MyData.LocationIndex_ObjectName;
		// Boosts above the player's level show the level needed and hide the price.
		if (MyData.LevelLimit <= ObjectManager.MyPkgModel.Level)
		{
			NeedLevelLable.text = string.Empty;
			LockedGroup.SetActive(false);
			PriceGroup.SetActive(true);
		}
		else
		{
			NeedLevelLable.text = "LV" + MyData.LevelLimit.ToString();
			LockedGroup.SetActive(true);
			PriceGroup.SetActive(false);
		}
		
		if (MyData.OwnCount > 0)
		{
			PriceOrNumLable.text =  MyData.Price.ToString();
			CountObject.SetActive(true);
			CountLabel.text = MyData.OwnCount.ToString();
		}
		else
		{
			CountObject.SetActive(false);
			PriceOrNumLable.text = MyData.Price.ToString();
			// The coin icon offset depends on the price: 950 takes the first position, 5000 the
			// second, and 10000 or more leaves it where it is.
			if (MyData.Price < 1000)
				CoinSprite.transform.localPosition = new Vector3(-20f, -1f, -1f);
			else if (MyData.Price < 10000)
				CoinSprite.transform.localPosition = new Vector3(-30f, -2f, -1f);
		}
		ItemSprite.MakePixelPerfect();
	}
	
	public void RefreshInventoryCount(int count)
	{
		// Zero or negative counts hide the count display.
		if (count > 0)
		{
			CountObject.gameObject.SetActive(true);
			CountLabel.text = count.ToString();
		}
		else
			CountObject.gameObject.SetActive(false);
		
	}
	
	public void SetSelected(bool bSuccess)
	{
		if (bSuccess)
		{
			BGSprite.spriteName = "bg_5_1";
		}
		else
		{
			BGSprite.spriteName = "bg_5";
		}
	}
	
	private void OnSelectItem()
	{
		UICheckbox check = gameObject.GetComponent<UICheckbox>();
		MyReadyView.ItemSelect(MyData.ID, check.isChecked);
	}
	
}
