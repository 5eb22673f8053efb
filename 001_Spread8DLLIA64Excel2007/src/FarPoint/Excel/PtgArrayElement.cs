namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// A ref8U structure that specifies a cell where the rgce formula is stored.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgTbl : IPtgStructure
  {
    /// <summary>
    /// Ptg
    /// </summary>
    public Ptg Ptg { get; set; }

    /// <summary>
    /// A 16-bit unsigned integer that specifies the row.
    /// </summary>
    public ushort row { get; set; }

    /// <summary>
    /// A 16-bit unsigned integer that specifies the column.
    /// </summary>
    public ushort col { get; set; }

    /// <summary>
    /// Read a PtgTbl.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      ushort value = (ushort)reader.ReadByte();
      this.Ptg = (Ptg)value;
      row = reader.ReadUInt16();
      col = reader.ReadUInt16();
    }

    /// <summary>
    /// Write a PtgTbl.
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
      get { return 5; }
    }
  }

  /// <summary>
  /// A PtgName that specifies a one-based index.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgName : IPtgStructure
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
    /// A 32-bit unsigned integer that specifies a one-based index to
    /// the Define Name record in the workbook globals substream.
    /// </summary>
    public uint nameIndex { get; set; }

    /// <summary>
    /// Read a PtgName.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.DataType = (PtgDataType)(byte)((value & 0x60) >> 5);
      nameIndex = reader.ReadUInt32();
    }

    /// <summary>
    /// Write a PtgName.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
      writer.Write(nameIndex);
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

  /// <summary>
  /// A PtgNameX that specifies the current defined name (1) structure.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgNameX : IPtgStructure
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
    /// A 16-bit unsigned integer that specifies an index to an EXTERNALNAME record in the SupBook record
    /// </summary>
    public ushort ixti { get; set; }

    public ushort? ixti_bak { get; set; }

    /// <summary>
    /// A 32-bit unsigned integer that specifies a one-based index to EXTERNALNAME record in the SupBook record.
    /// </summary>
    public uint nameIndex { get; set; }

    /// <summary>
    /// Read a PtgNameX.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.DataType = (PtgDataType)(byte)((value & 0x60) >> 5);
      ixti = reader.ReadUInt16();
      nameIndex = reader.ReadUInt32();
    }

    /// <summary>
    /// Write a PtgNameX.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
      writer.Write(ixti);
      writer.Write(nameIndex);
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

  /// <summary>
  /// A PtgArray that specifies an Err value.
  /// </summary>
  [CLSCompliant(false)]
  public class PtgErr : IPtgStructure
  {
    /// <summary>
    /// Ptg
    /// </summary>
    public Ptg Ptg { get; set; }

    /// <summary>
    /// An unsigned integer that specifies an error value.
    /// </summary> <br/>
    /// 00H #NULL! <br/>
    /// 07H #DIV/0! <br/>
    /// 0FH #VALUE! <br/>
    /// 17H #REF! <br/>
    /// 1DH #NAME? <br/>
    /// 24H #NUM! <br/>
    /// 2AH #N/A <br/>
    /// 2BH #GETTING_DATA <br/>
    public BErr err { get; set; }

    /// <summary>
    /// Read a PtgErr.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      byte value = reader.ReadByte();
      this.Ptg = (Ptg)value;
      this.err = (BErr)reader.ReadByte();
    }

    /// <summary>
    /// Write a PtgErr.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      writer.Write((byte)(ushort)this.Ptg);
      writer.Write((byte)err);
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
      get { return 1 + 1; }
    }
  }
}
