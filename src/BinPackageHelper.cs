/*
 * Packs and unpacks a binary message format made of an 8-byte BinaryHead, a 2-byte package type
 * and then the payload. GetNetworkSendBuffer joins the three parts for sending. ParseReceiveData
 * splits a received buffer back into a BinPackage, and ParseDataBufferToStruct goes one step
 * further by marshalling that payload into a struct chosen by the caller. The struct and byte
 * conversions copy through unmanaged memory with Marshal, so the byte order of fields follows the
 * sequential layout with 1-byte packing.
 */
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// 自定义二进制包
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct BinaryHead
{
    public ushort DataLength;//“纯数据部分”长度，2个字节
    public ushort HeadLength;//“头部”长度，2个字节
    public ushort CommandType;//数据属性，2个字节
    public ushort ID;//信条编号，2个字节

    /// <summary>
    /// ParseReceiveData reads DataLength as the whole packet length, head included, so the value 8
    /// here counts only the head, with no type or payload bytes.
    /// </summary>
    public BinaryHead(ushort commandType)
    {
        CommandType = commandType;
        HeadLength = 8;
        DataLength = 8;
        ID = 0;
    }
    /// <summary>
    /// For ParseReceiveData to recover a payload of n bytes, len must be 8 + 2 + n; for example, a
    /// 6-byte payload needs 16.
    /// </summary>
    public BinaryHead(ushort len, ushort commandType)
    {
        HeadLength = 8;
        DataLength = len;
        CommandType = commandType;
        ID = 0;
    }
    /// <summary>
    /// 获取有效数据的长度
    /// </summary>
    /// <returns></returns>
    public ushort PackLength()
    {
        return DataLength;
    }

    /// <summary>
    /// 获取消息类型
    /// </summary>
    /// <returns></returns>
    public ushort GetCommand()
    {
        return CommandType;
    }
}  
public class BinPackageHelper
{
    #region  Pack
    /// <summary>
    /// 将结构体的数据对象转换为字节数组.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="structObj"></param>
    /// <returns></returns>
    public static byte[] StructToBytes<T>(T structObj) where T : struct
    {
        //得到结构体的大小
        int size = Marshal.SizeOf(structObj);
        //创建byte数组
        byte[] bytes = new byte[size];
        //分配结构体大小的内存空间
        System.IntPtr structPtr = Marshal.AllocHGlobal(size);
        //将结构体拷到分配好的内存空间
        Marshal.StructureToPtr(structObj, structPtr, false);
        //从内存空间拷到byte数组
        Marshal.Copy(structPtr, bytes, 0, size);
        //释放分配的内存空间
        Marshal.FreeHGlobal(structPtr);
        //返回byte数组
        return bytes;
    }
    #endregion

    #region UnPack
    /// <summary>
    /// 将一个字节数组按照格式解析成对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static T BytesToStuct<T>(byte[] bytes) where T : struct
    {
        //得到结构体的类型
        System.Type type = typeof(T);
        //得到结构体的大小
        int size = Marshal.SizeOf(type);
        //byte数组长度小于结构体的大小
        if (size > bytes.Length)
        {
            //返回空
            return default(T);
        }
        //分配结构体大小的内存空间
        System.IntPtr structPtr = Marshal.AllocHGlobal(size);
        //将byte数组拷到分配好的内存空间
        Marshal.Copy(bytes, 0, structPtr, size);
        //将内存空间转换为目标结构体
        T obj = (T)Marshal.PtrToStructure(structPtr, type);
        //释放内存空间
        Marshal.FreeHGlobal(structPtr);
        //返回结构体
        return obj;
    }

    /// <summary>
    /// 将接收到的数据包解析成对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="databuff"></param>
    /// <returns></returns>
    public static T ParseDataBufferToStruct<T>(byte[] databuff)
        where T : struct
    {
        // The method returns this default(T) if any step below throws, and BytesToStuct also
        // yields default(T) when the payload is shorter than T.
        T obj = default(T);
        try
        {
            var package = ParseReceiveData(databuff);
            obj = BytesToStuct<T>(package.Data);
        }
        catch
        {
            Common.CommonTrace.Log("收到的字节数组解包异常");
        }
        return obj;
    }

    /// <summary>
    /// 解包
    /// </summary>
    /// <param name="databuff"></param>
    /// <returns></returns>
    public static BinPackage ParseReceiveData(byte[] databuff)
    {
        // A buffer shorter than 10 bytes makes BitConverter.ToUInt16 throw;
        // ParseDataBufferToStruct catches that exception.
        BinPackage package = new BinPackage();
        //变量的赋值，将byte到package里面
        int headlength = Marshal.SizeOf(package.Head);
        package.Head = BytesToStuct<BinaryHead>(databuff.Take(headlength).ToArray());
        package.PackageType = System.BitConverter.ToUInt16(databuff, headlength);
        package.Data = databuff.Skip(headlength + 2).ToArray().Take((int)package.Head.PackLength() - headlength - 2).ToArray();

        return package;
    }
    #endregion

    #region GetNetworkSendBuf
    /// <summary>
    /// Writes the head, then the type, then the payload, in the order ParseReceiveData reads them;
    /// the head's DataLength is sent as set and is not recomputed from Data.
    /// </summary>
    public static byte[] GetNetworkSendBuffer(BinPackage sendObj)
    {
        byte[] clone_sendBuffer;
        byte[] headBytes = StructToBytes(sendObj.Head);
        // BitConverter uses the machine's byte order both for this write and for the ToUInt16
        // read.
        byte[] commandTypeBytes = System.BitConverter.GetBytes(sendObj.PackageType);
        clone_sendBuffer = headBytes.Concat(commandTypeBytes).Concat(sendObj.Data).ToArray();
        return clone_sendBuffer;
    }
    #endregion
}
