/// <summary>
/// 返回宠物信息更新本地缓存数据。
/// </summary>
using System.Collections;

public class BuyPetCommand : Command
{
    #region Public Method
    //修改本地缓存数据，重新收起View界面。
    //根据返回结果判断是否要获得新的宠物。
    public void Execute(Hashtable ReponeTable)
    {
        // Reads the server reply: petId picks the pet and type "0" marks a newly drawn pet; num is
        // read only in the other branch.
        int petID = int.Parse(ReponeTable["petId"].ToString());
        string type = ReponeTable["type"].ToString();

        PetData thePet = null;
        bool hasContain = false;
        // hasContain records whether the player already owns a pet with this ID.
        CommonTools.ApplyAllItem<PetData>(ObjectManager.MyPkgModel.PetList, delegate(PetData item) {
            if (petID == item.PetID)
            {
                thePet = item;                
                hasContain = true;
            }
        });

        //未获得宠物，且抽中新宠物
        if (!hasContain && type == "0")
        {
            // Only an unowned pet with type "0" is added as a new pet; an owned pet, or any other
            // type, turns into the amount of cream given by num.
            ObjectManager.MyPkgModel.AddPet(PackageFactory.GetPetData(petID, 1));//获得宠物蛋初始为一级
        }
        //已拥有该宠物，或没中宠物。
        else
        {
            ObjectManager.MyPkgModel.AddCream(int.Parse(ReponeTable["num"].ToString()));
        }
    }
    #endregion
}
