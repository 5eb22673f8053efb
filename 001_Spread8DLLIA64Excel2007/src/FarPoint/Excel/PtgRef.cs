namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// A PtgRef that specifies a reference to a single cell.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgRef : IPtgStructure
  {
    /// <summary>
    /// Ptg
    /// </summary>
    public Ptg Ptg { get; set; }

    /// <summary>
    /// Data Type
    /// </summary>
    public PtgDataType DataType { get; set; }

    /// <summary>
    /// A 16-bit unsigned integer that specifies the row.
    /// </summary>
    public ushort row { get; set; }

    /// <summary>
    /// The column (bits 0-13) and the column and row relative flags (bits 14 and 15).
    /// </summary>
    public ushort col { get; set; }

    /// <summary>
    /// Read a PtgRef.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.DataType = (PtgDataType)(byte)((value & 0x60) >> 5);
      row = reader.ReadUInt16();
      col = reader.ReadUInt16();
    }

    /// <summary>
    /// Write a PtgRef.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
      writer.Write(row);
      writer.Write(col);
    }

    /// <summary>
    /// Return the BiffRec.
    /// </summary>
    public BiffRec Type
    {
      get { return BiffRec.NOTAVAILABLE; }
    }

    /// <summary>
    /// Return the size in byte.
    /// </summary>
    public int Size
    {
      get { return 1 + 4; }
    }
  }
}
