namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// A PtgMemFunc: a reference computed by the cce bytes of tokens that follow it.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgMemFunc : IPtgStructure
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
    /// The size in bytes of the tokens of the sub-expression that follows.
    /// </summary>
    public ushort cce { get; set; }

    /// <summary>
    /// Read a PtgMemFunc.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.DataType = (PtgDataType)(byte)((value & 0x60) >> 5);
      cce = reader.ReadUInt16();
    }

    /// <summary>
    /// Write a PtgMemFunc.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
      writer.Write(cce);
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
      get { return 1 + 2; }
    }
  }
}
