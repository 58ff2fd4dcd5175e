/*
 * Upgrades a skill locally. It finds the skill by ID in the package list and, only if the player
 * has enough coins for its level-up price, deducts those coins and upgrades the skill.
 */
using UnityEngine;

/// <summary>
/// 购买升级技能
/// </summary>
public class BuySkillCommand : Command
{
    /// <summary>
    /// 成功购买升级技能后修改本地保存游戏数据。
    /// </summary>
    /// <param name="skillID">ID</param>
    public void Execute(string skillID)
    {
        SkillData theData = new SkillData();
        CommonTools.ApplyAllItem<SkillData>(ObjectManager.MyPkgModel.SkillList, delegate(SkillData item) {
            // The IDs are compared as strings, so skillID must match SkillID.ToString() exactly.
            if (skillID == item.SkillID.ToString())
            {
                theData = item;
            }
        });

        if (ObjectManager.MyPkgModel.CheckCoins(theData.LevelUpPrice))
        {
            ObjectManager.MyPkgModel.DelCoin(theData.LevelUpPrice);

            ObjectManager.MyPkgModel.UpgradeSkill(skillID);
        }
    }
}
