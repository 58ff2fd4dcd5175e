/*
 * A serializable ad configuration row: an ID, an ADType and its content text.
 */
using System;

[Serializable]
public class ADConfigData
{
    public int ID;
    public ADType Type;     //类型
    public string Content;  //内容
}
