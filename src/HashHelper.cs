/*
 * Looks up a key in a Hashtable and falls back to fixed values when the lookup cannot succeed.
 */
using System.Collections;

/// <summary>
/// Hash表（HashTable）助手
/// </summary>
public class HashHelper
{
	#region  通用操作字段

    /// <summary>
    /// 从表格中获得对象
    /// </summary>
    /// <param name="theTable">表格名</param>
    /// <param name="thePropertyName">属性名</param>
    /// <returns>属性对象</returns>
    public static object GetHashtableObject(Hashtable theTable, string thePropertyName)
    {
        if (theTable == null)
        {
            return string.Empty;
        }
        if (theTable.ContainsKey(thePropertyName))
        {
            return theTable[thePropertyName];
        }
        // The two fallbacks differ: a null table gives an empty string, and a missing key gives
        // the string "0", never null.
        return "0";	
    }

	#endregion
}
