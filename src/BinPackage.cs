/*
 * Binary network packet that pairs a BinaryHead with a payload byte array and a package type. It
 * keeps the head's DataLength in step whenever the head or the payload is assigned.
 */
using System;
using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BinPackage
{
    BinaryHead m_head;

    ushort m_packageType;

    byte[] m_data;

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

    public BinaryHead Head
    {
        get
        {
            return m_head;
        }
        set
        {
            m_head = value;
            try
            {
                // Length is payload bytes plus the marshalled size of the head plus 2. If Data is
                // still null the sum throws, is caught, and the head keeps the DataLength it came
                // with.
                m_head.DataLength = (ushort)(m_data.Length + Marshal.SizeOf(m_head) + 2);
            }
            catch(Exception e)
            {
            }
        }
    }

    public byte[] Data
    {
        get
        {
            return m_data;
        }
        set
        {
            m_data = value;
            try
            {
                // Same sum as the Head setter, so assigning Data after Head replaces whatever
                // length the head carried.
                m_head.DataLength = (ushort)(m_data.Length + Marshal.SizeOf(m_head) + 2);
            }
            catch (Exception e)
            {
            }
        }
    }

    public  ushort GetCommand()
    {
        return m_head.CommandType;
    }

}
