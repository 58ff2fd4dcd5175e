using System.Collections.Generic;

/// <summary>
/// 选择道具
/// </summary>
public class ChoooseBoostCommand : Command
{
    public void Excute(List<int> boostIDs)
    {
        CommonTools.ApplyAllItem<int>(boostIDs, delegate(int id) {
            BoostData boostData = ObjectManager.MyPkgModel.GetBoostByID(id);
            // Only boosts that are owned are consumed from the package.
            if (boostData != null && boostData.OwnCount > 0)
            {
                ObjectManager.MyPkgModel.UseBoost(boostData);
            }
        });

        // The Meldara model gets every chosen ID, including boosts that were not consumed.
        ObjectManager.MyMeldaraModel.UseItem(boostIDs);
    }
}
