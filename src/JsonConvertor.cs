/*
 * Converts between objects and JSON with JsonFx. GetDataFromPackageBuffer decodes in two steps,
 * first the JsonPackage wrapper and then its Data string into T. Decoding never throws, because
 * any failure yields default(T).
 */
using System;
using System.Text;
using System.IO;
using JsonFx.Json;

/// <summary>
/// 负责通用格式的Json对象类Json数据的相互转换
/// </summary>
/// <typeparam name="T">需要转换的对象类型</typeparam>
public class JsonConvertor<T>
{
    /// <summary>
    /// 把对象编码成Json格式字符串
    /// </summary>
    /// <param name="obj">需要编码的对象</param>
    /// <returns>返回该对象Json编码后的字符串</returns>
    public static string Object2Json(T obj)
    {
        // A null object gives an empty string, not the JSON literal null.
        if (obj == null)
        {
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder();
        JsonWriter writer = new JsonWriter(builder);
        writer.Write(obj);
        return builder.ToString();
    }

    /// <summary>
    /// 把Json格式字符串解码成对象
    /// </summary>
    /// <param name="json">Json格式字符串</param>
    /// <returns>返回解码得到的对象</returns>
    public static T Json2Object(string json)
    {
        T data = default(T);
        try
        {
            StringReader reader = new StringReader(json);
            JsonReaderSettings settings = new JsonReaderSettings();
            // Lets JSON nulls map onto nullable value-type members instead of failing.
            settings.AllowNullValueTypes = true;
            JsonDataReader retReader = new JsonDataReader(settings);
            // Any failure here is caught below, so a bad string, a null input or a type mismatch
            // returns default(T), which is null for classes and 0 or false for value types.
            data = (T)retReader.Deserialize( reader, typeof(T));
        }
        catch (Exception)
        {
            
        }
        return data;
    }

    /// <summary>
    /// 获取包缓存中的数据并解析成为对象
    /// </summary>
    /// <param name="json">数据包的Json格式字符串</param>
    /// <returns>返回解析得到对象</returns>
    public static T GetDataFromPackageBuffer(string json)
    {
        T data = default(T);
        try
        {
            // The outer JSON must decode into a JsonPackage whose Data member holds a second JSON
            // string; if either step fails, the result is default(T).
            JsonPackage package = JsonConvertor<JsonPackage>.Json2Object(json);
            data = JsonConvertor<T>.Json2Object(package.Data);
        }
        catch
        {

        }
        return data;
    }
}
