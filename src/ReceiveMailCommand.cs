/*
 * Applies a received mail reward to the package model according to its numeric type: coins, cream
 * or diamonds by num, or a new level-1 pet by petid along with a toast.
 */
using System.Collections;

using UnityEngine;

/// <summary>
/// 收取邮件
/// </summary>
public class ReceiveMailCommand
{
    public void Excute(Hashtable res)
    {
        // The type is parsed as an int and cast to MessageBoxType; values with no matching case
        // below change nothing.
        MessageBoxType type = (MessageBoxType)(int.Parse(res["type"].ToString()));

        switch (type)
        {
            case MessageBoxType.BeGaveCoinBySystem:
                ObjectManager.MyPkgModel.AddCoin(int.Parse(res["num"].ToString()));
                break;
            case MessageBoxType.BeGaveCreamBySystem:
                ObjectManager.MyPkgModel.AddCream(int.Parse(res["num"].ToString()));
                break;
            case MessageBoxType.BeGaveDiamondBySystem:
                ObjectManager.MyPkgModel.AddDiamond(int.Parse(res["num"].ToString()));
                break;
            case MessageBoxType.BeGaveEggBySystem:
                ObjectManager.MyPkgModel.AddPet(PackageFactory.GetPetData(int.Parse(res["petid"].ToString()), 1));//获得宠物蛋初始为一级
                SceneManager.ShowToast(string.Empty, "获得一个新的宠物");
                break;
        }
    }
}
