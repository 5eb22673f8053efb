namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// A PtgAreaErr that specifies an invalid reference to a range.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgAreaErr : IPtgStructure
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
    /// Read a PtgAreaErr.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.DataType = (PtgDataType)(byte)((value & 0x60) >> 5);
      reader.ReadBytes(8);
    }

    /// <summary>
    /// Write a PtgAreaErr.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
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
      get { return 1 + 8; }
    }
  }
}
