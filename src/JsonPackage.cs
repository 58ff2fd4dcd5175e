/// <summary>
/// JsonHead holds a command type, an ID and two lengths, and JsonPackage pairs such a head with a
/// string payload. Each time Data is set, JsonPackage asks JsonToByteArray for the new DataLength,
/// so the head must exist first.
/// </summary>
public class JsonHead
{
    public ushort CommandType;
    public ushort ID;
    public ushort DataLength = 8;
    public ushort HeadLength = 8;

    public JsonHead() { }

    public JsonHead(ushort commandType)
    {
        CommandType = commandType;
        HeadLength = 8;
        DataLength = 8;
        ID = 0;
    }

    /// <summary>
    /// Unlike the command-only constructor, this takes DataLength from the caller instead of the
    /// default.
    /// </summary>
    public JsonHead(ushort len, ushort commandType)
    {
        HeadLength = 8;
        DataLength = len;
        CommandType = commandType;
        ID = 0;
    }

    public ushort PackLength()
    {
        return this.DataLength;
    }

    public ushort GetCommand()
    {
        return this.CommandType;
    }
}

public class JsonPackage
{
    JsonHead _Head;
    /// <summary>
    /// 数据包的类型
    /// </summary>
    ushort m_packageType;

    string _Data;

    public JsonPackage() { }

    public JsonPackage(ushort cmd)
    {
        this._Head = new JsonHead(cmd);
        this._Data = string.Empty;
    }

    public ushort PackageType
    {
        get
        {
            return m_packageType;
        }
        set
        {
            m_packageType = value;
        }
    }

    public JsonHead Head
    {
        get { return this._Head; }
        set { this._Head = value; }
    }

    public string Data
    {
        get { return this._Data; }
        set {
            _Data = value;
            // Throws if _Head is null, as after the parameterless constructor, so Head must be
            // assigned before Data.
            this._Head.DataLength = JsonToByteArray.GetPackageDataLength(this);
        }
    }

    public ushort GetCommand()
    {
        return _Head.CommandType;
    }

}
