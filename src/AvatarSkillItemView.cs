/*
 * Shows one skill icon with an optional NEW or UP badge, and on click toggles a detail panel
 * holding the skill's name and its description with parameters filled in. SetData and ClickMe both
 * read MyData, so it must be assigned first. The static currentSkillID is shared by every
 * instance, so clicking another item rewrites the same panel rather than closing it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarSkillItemView : MonoBehaviour {
	
    public  UILabel DetailLable;
    public AbilitySkillData MyData; 
    public GameObject DetailBackGround;   
    
    public UISprite MySprite;
    public UISprite UpgradeSprite;
    public UILabel MyLevelUpDetail;    //升级描述
    public UISprite MyLevelUpDetailBackground;  //升级描述背景

    public GameObject SkillInfo;  //技能标志 new ,up

    public Texture NewSkillTex;   //NEW
    public Texture UpGradeSkillTex;   //UP
    
	
    /// <summary>
    /// ID of the skill whose detail is open, or 0 when none; clicking the same skill again hides
    /// the panel and resets it to 0.
    /// </summary>
    public static int currentSkillID = 0;
    
    void ClickMe()
    {         
        if(currentSkillID == MyData.SkillID)
        {
              DetailBackGround.SetActive(false);
              DetailLable.gameObject.SetActive(false);

              currentSkillID = 0;

        }
        else
        {
              DetailBackGround.SetActive(true);
              DetailLable.gameObject.SetActive(true);
               
              string deatilStr = MyData.SkillDescription;

              // {0} takes SkillParam[0] as it is; {1} takes SkillParam[1] as a percent plus that
              // percent of MyFeverTime, so "20" with a fever time of 10 gives "20%, 2".
              if (deatilStr.Contains("{0}"))
              {
                  deatilStr = deatilStr.Replace("{0}", MyData.SkillParam[0]);
              }
              if (deatilStr.Contains("{1}"))
              {
                  deatilStr = deatilStr.Replace("{1}", MyData.SkillParam[1] + "%, " + (ObjectManager.MyMeldaraModel.MyFeverTime * (float.Parse(MyData.SkillParam[1]) / 100)).ToString());
              }

              DetailLable.text = MyData.SkillName + ":" + deatilStr;    
         
              currentSkillID = MyData.SkillID;
        }
    }
    
    //设置数据，用于初始化UI
    public void SetData(SkillUpgradeType type = SkillUpgradeType.None, PetData thePet = null)
    {
       
        MySprite.spriteName = MyData.IconName;
        MySprite.MakePixelPerfect();
        MySprite.transform.localScale *= 0.9f;

        // Every case hides UpgradeSprite; None also hides the badge, while Upgrade and NewSkill
        // show it with the matching texture on its renderer's material.
        switch (type)
        {
            case SkillUpgradeType.None:
                UpgradeSprite.gameObject.SetActive(false);
                SkillInfo.SetActive(false);
                break;
            case SkillUpgradeType.Upgrade:
                SkillInfo.SetActive(true);
                SkillInfo.renderer.material.mainTexture = UpGradeSkillTex;
                UpgradeSprite.gameObject.SetActive(false);
                break;
            case SkillUpgradeType.NewSkill:
                SkillInfo.SetActive(true);
                SkillInfo.renderer.material.mainTexture = NewSkillTex;
                UpgradeSprite.gameObject.SetActive(false);
                break; 
        }
        
        UpgradeSprite.MakePixelPerfect();
       
    }

    /// <summary>
    /// Linear search that returns the first skill with the given ID, or null when none matches.
    /// </summary>
    private AbilitySkillData SkillListContainsId(List<AbilitySkillData> skills, int ID)
    {
        for (int i = 0; i < skills.Count; i++)
        {
            if (skills[i].SkillID == ID)
            {
                return skills[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Same search by SkillType; the first match wins, null if none.
    /// </summary>
    private AbilitySkillData SkillListContainsType(List<AbilitySkillData> skills, SkillType type)
    {
        for (int i = 0; i < skills.Count; i++)
        {
            if (skills[i].SkillType == type)
            {
                return skills[i];
            }
        }

        return null;
    }
}
