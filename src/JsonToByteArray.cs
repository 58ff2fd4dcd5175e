using System;
using System.Text;
using JsonFx.Json;

/// <summary>
/// 负责Json格式与二进制流之间的转换
/// </summary>
public class JsonToByteArray
{
    /// <summary>
    /// ASCII encoding: any character outside 0 to 127 becomes '?' when encoded, which the length
    /// count below relies on.
    /// </summary>
    static ASCIIEncoding m_dataEncoding = new ASCIIEncoding();

   /// <summary>
    /// 把二进制流转换为可读的Json格式字符串
   /// </summary>
   /// <param name="buffer">需要转换的数据</param>
   /// <returns>转换后可读的Json格式字符串</returns>
    public static string ByteArrayToString(byte[] buffer)
   {
       return m_dataEncoding.GetString(buffer);
   }

    /// <summary>
    /// 把Json格式的字符串转换为二进制流
    /// </summary>
    /// <param name="jsonObj">需要转换的Json格式字符串</param>
    /// <returns>转换后的二进制流</returns>
    public static byte[] StringToByteArray(string jsonObj)
    {
        return m_dataEncoding.GetBytes(jsonObj);
    }

    /// <summary>
    /// 获取流数据长度（字节）
    /// </summary>
    /// <param name="pkg">数据包</param>
    /// <returns>返回数据长度</returns>
    public static UInt16 GetPackageDataLength(JsonPackage pkg)
    {
        UInt16 size = 0;
        // 把数据对象转换为Json格式字符串
        string jsonObj = JsonConvertor<JsonPackage>.Object2Json(pkg);
        // 获得编码数据长度
        UInt16 len = (UInt16)JsonToByteArray.m_dataEncoding.GetByteCount(jsonObj);
        // 转换成二进制流
        byte[] buffer = JsonToByteArray.m_dataEncoding.GetBytes(jsonObj);
        // 计算后续数据的长度（为计算消息长度头的长度）
        for (int i = 0; i < buffer.Length; i++)
        {
            // Each '?' that replaced a non-ASCII character is counted as two bytes; a literal '?'
            // in the JSON counts as one.
            if (buffer[i] == '?' && jsonObj[i] != '?')
            {
                size += 2;// 汉字为2个字节
            }
            else
            {
                size += 1;
            }
        }
        // Keeps the larger of the raw byte count and the adjusted count.
        len = (len < size) ? size : len;// 数据字节流长度，包括头长度
        // Adds the digit count of the length minus one; for len 120 the result is 120 + 3 - 1 =
        // 122. Values above 65535 wrap around in the UInt16 casts.
        return (UInt16)(len + len.ToString().Length - 1);// 加上头长度
    }
}
