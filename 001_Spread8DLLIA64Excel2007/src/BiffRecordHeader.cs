/*
 * Holds a record type and body length and moves them, as two 16-bit fields, to or from a byte
 * buffer, a BinaryReader or a BinaryWriter.
 */
using System.IO;
using FarPoint.Excel;

/// <summary>
/// BIFF8 record header (MS-XLS 2.1.4): record type and body length, 2 bytes each, little-endian.
/// </summary>
internal class BiffRecordHeader
{
    internal BiffRec Type;
    internal short Length;

    internal void Read(byte[] buffer)
    {
        this.Read(buffer, 0);
    }

    internal int Read(byte[] buffer, int offset)
    {
        // Each field is built low byte first, so bytes 0x2A, 0x01 give 0x012A; the return value is
        // the offset just past the 4 bytes read.
        this.Type = (BiffRec) (short) (buffer[offset] | (buffer[offset + 1] << 8));
        this.Length = (short) (buffer[offset + 2] | (buffer[offset + 3] << 8));
        return offset + 4;
    }

    internal void Read(BinaryReader reader)
    {
        this.Type = (BiffRec) reader.ReadInt16();
        this.Length = reader.ReadInt16();
    }

    internal void Write(BinaryWriter writer)
    {
        writer.Write((short) this.Type);
        writer.Write(this.Length);
    }
}
