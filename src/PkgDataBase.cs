/*
 * Gives package data classes a reflection-based Update that copies public field values from
 * another instance onto this one.
 */
using System.Reflection;

/// <summary>
/// 定义玩家包中的物品类
/// </summary>
public class PkgDataBase
{
    /// <summary>
    /// 根据参数包里的信息更新该实例（把所有需要更新的字段复制过来）
    /// </summary>
    /// <param name="pkgData"></param>
    public void Update(PkgDataBase pkgData)
    {
        // Fields come from pkgData's runtime type, so this instance must be of that type or derive
        // from it; otherwise SetValue fails on fields this object lacks.
        FieldInfo[] fi = pkgData.GetType().GetFields();
        foreach (FieldInfo field in fi)
        {
            field.SetValue(this, field.GetValue(pkgData));
        }
    }
}
