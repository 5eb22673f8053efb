namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// A PtgRefErr that specifies an invalid reference to a cell.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgRefErr : IPtgStructure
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
    /// Read a PtgRefErr.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.DataType = (PtgDataType)(byte)((value & 0x60) >> 5);
      reader.ReadBytes(4);
    }

    /// <summary>
    /// Write a PtgRefErr.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
      writer.Write(new byte[4]);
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
