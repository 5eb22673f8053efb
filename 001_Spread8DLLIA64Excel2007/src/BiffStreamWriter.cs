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

    internal void a(BiffRecordHeader header)
    {
        this.a((short) header.Type);
        this.a(header.Length);
    }

    internal void a(IBiff8Structure record)
    {
        this.a((short) record.Type);
        this.a((short) record.Size);
        BinaryWriter writer = new BinaryWriter(this.stream);
        record.Write(writer);
        writer.Flush();
    }

    internal void a(short value)
    {
        this.a(BitConverter.GetBytes(value));
    }

    internal void a(ushort value)
    {
        this.a(BitConverter.GetBytes(value));
    }

    internal void a(int value)
    {
        this.a(BitConverter.GetBytes(value));
    }

    internal void a(uint value)
    {
        this.a(BitConverter.GetBytes(value));
    }

    internal void a(byte value)
    {
        this.stream.WriteByte(value);
    }

    internal void a(byte[] data)
    {
        if (data != null)
        {
            this.stream.Write(data, 0, data.Length);
        }
    }

    /// <summary>Appends the whole content of a memory stream.</summary>
    internal void a(MemoryStream data)
    {
        data.WriteTo(this.stream);
    }
}
