/*
 * On enable, when the player owns exactly one pet and it is not in use, sends a request to choose
 * that pet.
 */
using UnityEngine;

public class PetViewHandler : View
{
    public PetmodelView PetModelData;

    private void OnEnable()
    {
        if (ObjectManager.MyPkgModel.PetList != null && ObjectManager.MyPkgModel.PetList.Count==1 && !ObjectManager.MyPkgModel.PetList[0].IsUsing)
        {
            ObjectManager.MyPkgModel.RqtChoosePet(ObjectManager.MyPkgModel.PetList[0].PetID.ToString()); 
        }
    }
} 
