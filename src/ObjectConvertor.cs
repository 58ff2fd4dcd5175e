/*
 * Converts an object into a Hashtable or an array by encoding it to JSON and decoding that text as
 * the target type. Each method returns null for a null input. Because JsonConvertor.Json2Object
 * returns default on any failure, a result that cannot be decoded also comes back as null.
 */
using System.Collections;

/// <summary>
/// 与Json对象转换的辅助类
/// </summary>
/// <typeparam name="T"></typeparam>
public class ObjectConvertor<T>
{
    /// <summary>
    /// 把对象编码并解析成哈希表
    /// </summary>
    /// <param name="obj">需要编码的对象</param>
    /// <returns>对象具有的属性名列表</returns>
    public static Hashtable Object2Hashtable(T obj)
    {
        if (obj == null)
        {
            return null;
        }
        Hashtable table;
        // The round trip through JSON turns the object's members into table keys, so the table
        // reflects what JsonWriter writes, not the live object.
        string json = JsonConvertor<T>.Object2Json(obj);
        table = JsonConvertor<Hashtable>.Json2Object(json);
        return table;
    }
    /// <summary>
    /// 把对象编码后切分成数组
    /// </summary>
    /// <param name="obj">需要编码的对象</param>
    /// <returns>对象具有的属性名列表</returns>
    public static string[] Object2ListString(T obj)
    {
        if (obj == null)
        {
            return null;
        }
        string[] list;
        string json = JsonConvertor<T>.Object2Json(obj);
        // Decoding succeeds only when the object encodes to a JSON array, for example a string
        // list; an object that encodes to a JSON object yields null.
        list = JsonConvertor<string[]>.Json2Object(json);
        return list;
    }
    /// <summary>
    /// 把对象编码后切分成数组
    /// </summary>
    /// <param name="obj">需要编码的对象</param>
    /// <returns>对象具有的属性名列表</returns>
    public static int[] Object2ListInt(T obj)
    {
        if (obj == null)
        {
            return null;
        }
        int[] list;
        string json = JsonConvertor<T>.Object2Json(obj);
        // Works like Object2ListString, but each element must decode as an int.
        list = JsonConvertor<int[]>.Json2Object(json);
        return list;
    }
    /// <summary>
    /// 把对象编码后切分成数组
    /// </summary>
    /// <param name="obj">需要编码的对象</param>
    /// <returns>对象具有的属性名列表</returns>
    public static object[] Object2ListObject(T obj)
    {
        if (obj == null)
        {
            return null;
        }
        object[] list;
        string json = JsonConvertor<T>.Object2Json(obj);
        // Works like Object2ListString, but elements keep whatever types the JSON reader gives
        // them.
        list = JsonConvertor<object[]>.Json2Object(json);
        return list;
    }
}
