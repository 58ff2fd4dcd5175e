/*
 * Launcher platform: shared physical item setup, then its type is set to Other.
 */
using UnityEngine;

public class LauncherModel : PhyItemModel
{
    public LauncherModel()
    {
    }

    public override void InitData(PhysicalItemData data)
    {
        base.InitData(data);
        m_type = PhyItemTypes.Other;
    }
}
