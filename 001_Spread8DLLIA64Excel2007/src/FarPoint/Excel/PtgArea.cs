namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// A PtgArea that specifies a reference to a range of cells.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgArea : IPtgStructure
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
    /// The first row.
    /// </summary>
    public ushort rowFirst { get; set; }

    /// <summary>
    /// The last row.
    /// </summary>
    public ushort rowLast { get; set; }

    /// <summary>
    /// The first column (bits 0-13) and its relative flags (bits 14 and 15).
    /// </summary>
    public ushort colFirst { get; set; }

    /// <summary>
    /// The last column (bits 0-13) and its relative flags (bits 14 and 15).
    /// </summary>
    public ushort colLast { get; set; }

    /// <summary>
    /// Read a PtgArea.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.DataType = (PtgDataType)(byte)((value & 0x60) >> 5);
      rowFirst = reader.ReadUInt16();
      rowLast = reader.ReadUInt16();
      colFirst = reader.ReadUInt16();
      colLast = reader.ReadUInt16();
    }

    /// <summary>
    /// Write a PtgArea.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
      writer.Write(rowFirst);
      writer.Write(rowLast);
      writer.Write(colFirst);
      writer.Write(colLast);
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
      get { return 1 + 8; }
    }
  }
}
