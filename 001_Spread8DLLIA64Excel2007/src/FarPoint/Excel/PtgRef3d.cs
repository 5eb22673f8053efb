namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// A PtgRef3d that specifies a reference to a cell on one or more sheets.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgRef3d : IPtgStructure
  {
    /// <summary>
    /// Create a PtgRef3d. ref3dOption tells whether loc is an RgceLocRel (in a name or a shared formula) or
    /// an RgceLoc; both take the same 4 bytes, which are kept as stored.
    /// </summary>
    public PtgRef3d(bool ref3dOption)
    {
    }

    /// <summary>
    /// Ptg
    /// </summary>
    public Ptg Ptg { get; set; }

    /// <summary>
    /// Data Type
    /// </summary>
    public PtgDataType DataType { get; set; }

    /// <summary>
    /// A 16-bit unsigned integer that specifies an index to an XTI in the EXTERNSHEET record.
    /// </summary>
    public ushort ixti { get; set; }

    /// <summary>
    /// The ixti the token was read with, kept while the writer maps it to a new XTI.
    /// </summary>
    public ushort? ixti_bak { get; set; }

    /// <summary>
    /// A 16-bit unsigned integer that specifies the row.
    /// </summary>
    public ushort row { get; set; }

    /// <summary>
    /// The column (bits 0-13) and the column and row relative flags (bits 14 and 15).
    /// </summary>
    public ushort col { get; set; }

    /// <summary>
    /// Read a PtgRef3d.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.DataType = (PtgDataType)(byte)((value & 0x60) >> 5);
      ixti = reader.ReadUInt16();
      row = reader.ReadUInt16();
      col = reader.ReadUInt16();
    }

    /// <summary>
    /// Write a PtgRef3d.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
      writer.Write(ixti);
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
      get { return 1 + 2 + 4; }
    }
  }
}
