namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// A PtgParen: parentheses around the preceding expression, for display only.
  /// </summary>
  public class PtgParen : IPtgStructure
  {
    /// <summary>
    /// Ptg
    /// </summary>
    public Ptg Ptg { get; set; }

    /// <summary>
    /// Read a PtgParen.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
    }

    /// <summary>
    /// Write a PtgParen.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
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
      get { return 1; }
    }
  }
}
