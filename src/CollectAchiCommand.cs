/*
 * Collects an achieved achievement by ID: it marks the achievement collected, shows a toast with
 * the reward, and adds the reward diamonds to the package.
 */
using System.Linq;

public class CollectAchiCommand : Command
{
    public void Execute(string achiID)
    {
        AchiData achiData = ObjectManager.MyAchiModel.AchiList.SingleOrDefault(item => item.AchiID.ToString() == achiID);

        // IDs that are not found, or not yet achieved, are ignored.
        if (achiData != null && achiData.IsAchieve)
        {
            ObjectManager.MyAchiModel.CollectAchi(achiData);

            int addDiamonds = achiData.RewardDiamonds;                               

            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.AchiCompleteGetDiamond_Num).Replace("{0}", addDiamonds.ToString()));

            ObjectManager.MyPkgModel.AddDiamond(addDiamonds);
        }
    }
}
