namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// A PtgAreaErr3d that specifies an invalid reference to a range on one or more sheets.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgAreaErr3d : IPtgStructure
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
    /// A 16-bit unsigned integer that specifies an index to an XTI in the EXTERNSHEET record.
    /// </summary>
    public ushort ixti { get; set; }

    /// <summary>
    /// The ixti the token was read with, kept while the writer maps it to a new XTI.
    /// </summary>
    public ushort? ixti_bak { get; set; }

    /// <summary>
    /// Read a PtgAreaErr3d.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.DataType = (PtgDataType)(byte)((value & 0x60) >> 5);
      ixti = reader.ReadUInt16();
      reader.ReadBytes(8);
    }

    /// <summary>
    /// Write a PtgAreaErr3d.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
      writer.Write(ixti);
      writer.Write(new byte[8]);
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
      get { return 1 + 2 + 8; }
    }
  }
}
