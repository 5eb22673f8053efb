using System;
using System.IO;
using FarPoint.Excel;

/// <summary>
/// Writes BIFF8 record parts (MS-XLS 2.1.4: little-endian header and fields) to a memory stream.
/// </summary>
internal static class fu
{
    internal static void a(BiffRecordHeader header, MemoryStream stream)
    {
        a((short) header.Type, stream);
        a(header.Length, stream);
    }

    internal static void a(IBiff8Structure record, MemoryStream stream)
    {
        a((short) record.Type, stream);
        a((short) record.Size, stream);
        BinaryWriter writer = new BinaryWriter(stream);
        record.Write(writer);
        writer.Flush();
    }

    internal static void a(short value, MemoryStream stream)
    {
        a(BitConverter.GetBytes(value), stream);
    }

    internal static void a(ushort value, MemoryStream stream)
    {
        a(BitConverter.GetBytes(value), stream);
    }

    internal static void a(int value, MemoryStream stream)
    {
        a(BitConverter.GetBytes(value), stream);
    }

    internal static void a(uint value, MemoryStream stream)
    {
        a(BitConverter.GetBytes(value), stream);
    }

    internal static void a(double value, MemoryStream stream)
    {
        a(BitConverter.GetBytes(value), stream);
    }

    internal static void a(byte value, MemoryStream stream)
    {
        stream.WriteByte(value);
    }

    internal static void a(byte[] data, MemoryStream stream)
    {
        stream.Write(data, 0, data.Length);
    }

    internal static void a(byte[] data, MemoryStream stream, int offset, int count)
    {
        stream.Write(data, offset, count);
    }

    /// <summary>Appends the whole content of a memory stream.</summary>
    internal static void a(MemoryStream data, MemoryStream stream)
    {
        data.WriteTo(stream);
    }
}
