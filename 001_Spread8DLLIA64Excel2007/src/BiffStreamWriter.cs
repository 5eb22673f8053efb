using System;
using System.IO;
using FarPoint.Excel;

/// <summary>
/// Writes BIFF8 record parts straight to the workbook stream (the instance twin of <see cref="BiffMemoryWriter"/>), so that
/// writers which put a record's body on the same stream through their own BinaryWriter stay in order.
/// </summary>
internal class BiffStreamWriter
{
    private readonly Stream stream;

    internal BiffStreamWriter(Stream stream)
    {
        this.stream = stream;
    }

    internal void Write(BiffRecordHeader header)
    {
        this.Write((short) header.Type);
        this.Write(header.Length);
    }

    internal void Write(IBiff8Structure record)
    {
        this.Write((short) record.Type);
        this.Write((short) record.Size);
        BinaryWriter writer = new BinaryWriter(this.stream);
        record.Write(writer);
        writer.Flush();
    }

    internal void Write(short value)
    {
        this.Write(BitConverter.GetBytes(value));
    }

    internal void Write(ushort value)
    {
        this.Write(BitConverter.GetBytes(value));
    }

    internal void Write(int value)
    {
        this.Write(BitConverter.GetBytes(value));
    }

    internal void Write(uint value)
    {
        this.Write(BitConverter.GetBytes(value));
    }

    internal void Write(byte value)
    {
        this.stream.WriteByte(value);
    }

    internal void Write(byte[] data)
    {
        if (data != null)
        {
            this.stream.Write(data, 0, data.Length);
        }
    }

    /// <summary>Appends the whole content of a memory stream.</summary>
    internal void Write(MemoryStream data)
    {
        data.WriteTo(this.stream);
    }
}
