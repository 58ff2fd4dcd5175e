/*
 * Shows a newly hatched pet. SetData fills in the name, detail, level, quality stars and skill
 * text. A coroutine then builds the pet model inside the panel after a short delay. Closing the
 * panel opens the shop in its Pet, Egg state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
/// <summary>
/// 宠物蛋孵化界面
/// </summary>
public class GetAPetNoticeView : View {
	
	//不可变量
	public UILabel PetNameLable;
	public UILabel PetDetailLable;
	public UILabel PetSplitSkillDetailLable;
	public UILabel PetLevelLable;
	public List<UISprite> SpriteStar;
	public GameObject thePetAvatar;
	public UISprite PetSkillSprite;
	public UISprite PetSplitSkillSprite;
	
	private int lineWordNum = 14; //一行放的字数
	
	#region method
	public void SetData(PetData data)
	{
		PetNameLable.text = data.PetName;
		PetDetailLable.text = data.PetDetail;
		PetLevelLable.text = "LV" + data.PetLevel.ToString();
		
		// Wraps the detail text, using lineWordNum (14) as the line length.
		PetDetailLable.text = CommonTools.SwitchLine(PetDetailLable.text, lineWordNum);
		
		StarNum(data.Quality);
		//skill
		if(data.PetLevel == 0)
		{
			PetSplitSkillSprite.spriteName = "icon_cw_fsjn_off";
			PetSplitSkillDetailLable.text = data.SkillDetail;
		}
		else
		{
			PetSplitSkillSprite.spriteName = "icon_cw_fsjn";
			PetSplitSkillDetailLable.text = data.SkillDetail;
		}
		PetSplitSkillDetailLable.text = CommonTools.SwitchLine(PetSplitSkillDetailLable.text, lineWordNum);

		StartCoroutine(InitPet(data));
	}

	private IEnumerator InitPet(PetData data)
	{
		// The model is created 0.9 seconds after SetData. It is moved to the UI layer and placed
		// at (0, 25, -1) under this panel.
		yield return new WaitForSeconds(0.9f);
		thePetAvatar = PetViewFactory.Instance.CreatPet(ModelFactory.GetPetModelByData(data));
		CommonTools.ChangeGameObjectAndItsChildLayer(thePetAvatar,"UI");
		thePetAvatar.transform.parent = this.transform;
		thePetAvatar.transform.localPosition = new Vector3(.0f,25f,-1f);
		Vector3 originalScale = PetViewFactory.Instance.ScalePetByQuality(data);
		// Scales the quality-based size by 15 in x and y, with z fixed at 1.
		thePetAvatar.transform.localScale = new Vector3(originalScale.x * 15f, originalScale.y * 15f, 1f);
	}
	
	/// <summary>
	/// Shows the first num stars and hides the rest. With five stars and num 3, indices 0 to 2 are
	/// on. A num of 0 or less hides all of them, and a num above the count shows all of them.
	/// </summary>
	private void StarNum(int num)
	{
		for (int i = 0; i < SpriteStar.Count; ++i)
		{
			if (i < num)
				SpriteStar[i].gameObject.SetActive(true);
			else
				SpriteStar[i].gameObject.SetActive(false);
		}
	}
	#endregion
	
	#region button事件
	
	private void MyCloseButton()
	{
		SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
		SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg, false);
	}
	#endregion
}
