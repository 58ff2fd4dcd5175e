/*
 * Sets the chosen pet on both the Meldara model and the package model, looking it up by ID among
 * the owned pets.
 */
using System.Linq;

/// <summary>
/// 选择宠物
/// </summary>
public class ChoosePetCommand : Command
{
    /// <summary>
    /// 选择宠物后更改当前宠物信息。
    /// </summary>
    /// <param name="petID">ID</param>
    public void Execute(string petID)
    {
        // SingleOrDefault throws if two pets share the ID; an ID with no match does nothing.
        PetData theData = ObjectManager.MyPkgModel.PetList.SingleOrDefault(item => item.PetID.ToString() == petID);
        if (theData != null)
        {
            ObjectManager.MyMeldaraModel.ChoosePet(theData);
            ObjectManager.MyPkgModel.ChoosePet(theData);
        }       
    }
}
