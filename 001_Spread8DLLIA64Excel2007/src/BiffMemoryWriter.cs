/*
 * Static helpers that append BIFF record pieces to a MemoryStream: a four-byte header, a whole
 * IBiff8Structure record, single primitives, byte arrays or another stream's contents. Each
 * numeric overload writes BitConverter's bytes, which follow the machine's byte order.
 */
using System;
using System.IO;
using FarPoint.Excel;

/// <summary>
/// Writes BIFF8 record parts (MS-XLS 2.1.4: little-endian header and fields) to a memory stream.
/// </summary>
internal static class BiffMemoryWriter
{
    internal static void Write(BiffRecordHeader header, MemoryStream stream)
    {
        Write((short) header.Type, stream);
        Write(header.Length, stream);
    }

    /// <summary>
    /// Type and size go first, then the record writes its own body through a BinaryWriter on the
    /// same stream. The writer is flushed but not disposed, because disposing it would close the
    /// stream.
    /// </summary>
    internal static void Write(IBiff8Structure record, MemoryStream stream)
    {
        Write((short) record.Type, stream);
        Write((short) record.Size, stream);
        BinaryWriter writer = new BinaryWriter(stream);
        record.Write(writer);
        writer.Flush();
    }

    internal static void Write(short value, MemoryStream stream)
    {
        Write(BitConverter.GetBytes(value), stream);
    }

    internal static void Write(ushort value, MemoryStream stream)
    {
        Write(BitConverter.GetBytes(value), stream);
    }

    internal static void Write(int value, MemoryStream stream)
    {
        Write(BitConverter.GetBytes(value), stream);
    }

    internal static void Write(uint value, MemoryStream stream)
    {
        Write(BitConverter.GetBytes(value), stream);
    }

    internal static void Write(double value, MemoryStream stream)
    {
        Write(BitConverter.GetBytes(value), stream);
    }

    internal static void Write(byte value, MemoryStream stream)
    {
        stream.WriteByte(value);
    }

    internal static void Write(byte[] data, MemoryStream stream)
    {
        stream.Write(data, 0, data.Length);
    }

    internal static void Write(byte[] data, MemoryStream stream, int offset, int count)
    {
        stream.Write(data, offset, count);
    }

    /// <summary>Appends the whole content of a memory stream.</summary>
    internal static void Write(MemoryStream data, MemoryStream stream)
    {
        // WriteTo copies the whole buffer whatever data's Position is.
        data.WriteTo(stream);
    }
}
