using System;
using System.Text;
using System.Collections;

public static class ServiceTool
{
    /// <summary>
    /// Same defaults as HashHelper.GetHashtableObject: empty string for a null table, "0" for a
    /// missing key.
    /// </summary>
    public static object GetHashtavleObject(Hashtable theTable, string thePropertyName)
    {
        if (theTable == null)
        {
            return string.Empty;
        }
        if (theTable.ContainsKey(thePropertyName))
        {
            return theTable[thePropertyName];
        }
        return "0";
	}

    /// <summary>
    /// URL转码（HTML Encode）
    /// </summary>
    /// <param name="str">需要被编码的字符串</param>
    /// <returns>返回编码完成的字符串</returns>
    public static string UrlEncode(string str)
    {
        StringBuilder builder = new StringBuilder();
        // Encodes with the platform default encoding, so the bytes depend on the system.
        byte[] buffer = Encoding.Default.GetBytes(str);
        for (int i = 0; i < buffer.Length; i++)
        {
            // Every byte is escaped, even letters and digits, as two hex digits, so byte
            // 10 becomes "%0a".
            builder.Append("%" + buffer[i].ToString("x2"));
        }
        return builder.ToString();
    }
}
