namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>
  /// This structure specifies a range of worksheet cells that define the location for an anchor.
  /// </summary>
  [CLSCompliant(false)]
  public class OfficeArtClientAnchorSheet : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    private int maxCol = 256;
    private int maxRow = 65536;

    private bool MaxRightInit = true;
    private bool MaxBottomInit = true;

    /// <summary>
    /// An AnchorProperties enumeration that specifies how the shape behaves when the cells anchored are resized.
    /// </summary>
    public AnchorProperties Anchor
    {
      get
      {
        if (fMove && !fSize) return AnchorProperties.MOVE_BUT_NO_SIZE_WITH_CELLS;
        if (fMove && fSize) return AnchorProperties.MOVE_AND_SIZE_WITH_CELLS;
        if (!fMove && fSize) return AnchorProperties.NO_MOVE_OR_SIZE_WITH_CELLS;
        return AnchorProperties.NO_MOVE_OR_SIZE_WITH_CELLS;
      }
      set
      {
        AnchorProperties propoty = value;

        switch (propoty)
        {
          case AnchorProperties.MOVE_BUT_NO_SIZE_WITH_CELLS:
            fMove = true;
            fSize = false;
            break;

          case AnchorProperties.MOVE_AND_SIZE_WITH_CELLS:
            fMove = true;
            fSize = true;
            break;

          case AnchorProperties.NO_MOVE_OR_SIZE_WITH_CELLS:
            fMove = false;
            fSize = false;
            break;

          default:
            fMove = false;
            fSize = false;
            break;
        }
      }
    }

    /// <summary>
    /// An ff (16-bit integer) where the offset, in EMUs, from the left-most side of the cell in colL.
    /// </summary>
    public double LeftOffset
    {
      get { return ((float)dxL / (float)1024); }
      set { dxL = (short)(value * (float)1024); }
    }

    /// <summary>
    /// A Column (16-bit unsigned integer) that specifies the column of the new left cell.
    /// </summary>
    public int Left_New { get { return colL; } set { colL = (ushort)value; } }
    /// <summary>
    /// A fd (16-bit integer) where the offset, in EMUs, from the left-most side of the cell in colR.
    /// </summary>
    public double RightOffSet
    {
      get { return ((float)dxR / (float)1024); }
      set
      {
        if (MaxRightInit) dxR = (short)(value * (float)1024);
      }
    }

    /// <summary>
    /// A Column (16-bit unsigned integer) that specifies the column of the new right cell.
    /// </summary>
    public int Right_New
    {
      get { return colR; }
      set
      {
        if (value >= maxCol)
        {
          colR = (ushort)(maxCol - 1);
          dxR = 1024;
          MaxRightInit = false;
        }
        else
        {
          colR = (ushort)value;
          MaxRightInit = true;
        }
      }
    }

    /// <summary>
    /// An ff (16-bit integer) where the offset, in EMUs, from the top-most side of the cell in rwT.
    /// </summary>
    public double TopOffset
    {
      get { return ((float)dyT / (float)256); }
      set { dyT = (short)(value * (float)256); }
    }

    /// <summary>
    /// A Row (16-bit unsigned integer) that specifies the row of the new top cell.
    /// </summary>
    public int Top_New { get { return rwT; } set { rwT = (ushort)value; } }
    /// <summary>
    /// A fd (16-bit integer) where the offset, in EMUs, from the top-most side of the cell in rwB.
    /// </summary>
    public double BottomOffset
    {
      get { return ((float)dyB / (float)256); }
      set
      {
        if (MaxBottomInit) dyB = (short)(value * (float)256);
      }
    }

    /// <summary>
    /// A Row (16-bit unsigned integer) that specifies the row of the new bottom cell.
    /// </summary>
    public int Bottom_New
    {
      get { return rwB; }
      set
      {
        if (value >= maxRow)
        {
          rwB = (ushort)(maxRow - 1);
          MaxBottomInit = false;
          dyB = 256;
        }
        else
        {
          rwB = (ushort)value;
          MaxBottomInit = true;
        }
      }
    }

    /// <summary>
    /// A new left.
    /// </summary>
    public double Left
    {
      get { return (double)colL + ((float)dxL / (float)1024); }
      set
      {
        int num1, num2;
        num1 = (int)value;
        num2 = (int)((value - (float)num1) * (float)1024);
        colL = (ushort)value;
        dxL = (short)num2;
      }
    }

    /// <summary>
    /// A new right.
    /// </summary>
    public double Right
    {
      get { return (double)colR + ((float)dxR / (float)1024); }
      set
      {
        if (value >= maxCol)
        {
          colR = (ushort)(maxCol - 1);
          dxR = 1024;
        }
        else
        {
          int num1, num2;
          num1 = (int)value;
          num2 = (int)((value - (float)num1) * (float)1024);
          colR = (ushort)value;
          dxR = (short)num2;
        }
      }
    }

    /// <summary>
    /// A new top.
    /// </summary>
    public double Top
    {
      get { return (double)rwT + ((float)dyT / (float)256); }
      set
      {
        int num1, num2;
        num1 = (int)value;
        num2 = (int)((value - (float)num1) * (float)256);
        rwT = (ushort)value;
        dyT = (short)num2;
      }
    }

    /// <summary>
    /// A new bottom.
    /// </summary>
    public double Bottom
    {
      get { return (double)rwB + ((float)dyB / (float)256); }
      set
      {
        if (value >= maxRow)
        {
          rwB = (ushort)(maxRow - 1);
          dyB = 256;
        }
        else
        {
          int num1, num2;
          num1 = (int)value;
          num2 = (int)((value - (float)num1) * (float)256);
          rwB = (ushort)value;
          dyB = (short)num2;
        }
      }
    }


    /// <summary>
    /// A record header (RecordHeader) that specifies the record type and length.
    /// </summary>
    public OfficeArtRecordHeader rh { get; set; }

    /// <summary>
    /// A bit that specifies the anchor moves with cells.
    /// </summary>
    public bool fMove { get; set; }

    /// <summary>
    /// A bit that specifies the anchor resizes with cells.
    /// </summary>
    public bool fSize { get; set; }

    /// <summary>
    /// A Column (16-bit unsigned integer) that specifies the column of the anchor left corner cell.
    /// </summary>
    public ushort colL { get; set; }

    /// <summary>
    /// An ff (16-bit integer) where the offset, in EMUs, from the left-most side of the cell in colL.
    /// </summary>
    public short dxL { get; set; }

    /// <summary>
    /// A Row (16-bit unsigned integer) that specifies the row of the anchor top corner cell.
    /// </summary>
    public ushort rwT { get; set; }

    /// <summary>
    /// An fd (16-bit integer) where the offset, in EMUs, from the top-most side of the cell in rwT.
    /// </summary>
    public short dyT { get; set; }

    /// <summary>
    /// A Column (16-bit unsigned integer) that specifies the column of the anchor right corner cell.
    /// </summary>
    public ushort colR { get; set; }

    /// <summary>
    /// A fd (16-bit integer) where the offset, in EMUs, from the left-most side of the cell in colR.
    /// </summary>
    public short dxR { get; set; }

    /// <summary>
    /// A Row (16-bit unsigned integer) that specifies the row of the anchor bottom corner cell.
    /// </summary>
    public ushort rwB { get; set; }

    /// <summary>
    /// An fd (16-bit integer) where the offset, in EMUs, from the top-most side of the cell in rwB.
    /// </summary>
    public short dyB { get; set; }

    /// <summary>
    ///  ClientAnchorSheet (OfficeArt Record Header): The 12-bit instance value for the record is variable.
    ///  The 4-bit version value for the record is 0x0.
    ///  The recType value is 0xF010.
    /// </summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.ClientAnchor; }
    }

    /// <summary>
    /// Read an OfficeArtClientAnchorSheet.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      rh = new OfficeArtRecordHeader();
      rh.Read(reader);
      ushort flag = reader.ReadUInt16();
      this.fMove = !((flag & 0x1) == 0x1);
      this.fSize = !((flag & 0x2) == 0x2);
      this.colL = reader.ReadUInt16();
      this.dxL = reader.ReadInt16();
      this.rwT = reader.ReadUInt16();
      this.dyT = reader.ReadInt16();
      this.colR = reader.ReadUInt16();
      this.dxR = reader.ReadInt16();
      this.rwB = reader.ReadUInt16();
      this.dyB = reader.ReadInt16();
    }

    /// <summary>
    /// Read from the byte array.
    /// </summary>
    /// <param name="buffer">The byte array.</param>
    /// <param name="offset">The start offset.</param>
    /// <returns>Next offset.</returns>
    int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
    {
      rh = new OfficeArtRecordHeader();
      offset = rh.Read(buffer, offset);
      ushort flag = (ushort)(buffer[offset++] | (buffer[offset++]) << 8);
      this.fMove = !((flag & 0x1) == 0x1);
      this.fSize = !((flag & 0x2) == 0x2);
      this.colL = (ushort)(buffer[offset++] | (buffer[offset++]) << 8);
      this.dxL = (short)(buffer[offset++] | (buffer[offset++]) << 8);
      this.rwT = (ushort)(buffer[offset++] | (buffer[offset++]) << 8);
      this.dyT = (short)(buffer[offset++] | (buffer[offset++]) << 8);
      this.colR = (ushort)(buffer[offset++] | (buffer[offset++]) << 8);
      this.dxR = (short)(buffer[offset++] | (buffer[offset++]) << 8);
      this.rwB = (ushort)(buffer[offset++] | (buffer[offset++]) << 8);
      this.dyB = (short)(buffer[offset++] | (buffer[offset++]) << 8);
      return offset;
    }

    int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Write an OfficeArtClientAnchorSheet.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      rh.recType = OfficeDrawingType;
      rh.recLen = 18;
      rh.Write(writer);

      ushort flag = 0x0;

      if (!fMove) flag |= 0x1;
      if (!fSize) flag |= 0x2;
      writer.Write(flag);
      writer.Write(colL);
      writer.Write(dxL);
      writer.Write(rwT);
      writer.Write(dyT);
      writer.Write(colR);
      writer.Write(dxR);
      writer.Write(rwB);
      writer.Write(dyB);
    }

    /// <summary>
    /// Not available.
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
      get { return 0x1A; }
    }
  }

  /// <summary>
  /// An undefined structure; additional information MAY be stored by an OfficeDrawingType in the file.
  /// </summary>
  [CLSCompliant(false)]
  public class OfficeArtClientData : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    /// <summary>
    /// A record header (RecordHeader) that specifies the record type and length.
    /// </summary>
    public OfficeArtRecordHeader rh { get; set; }

    /// <summary>
    /// ClientData (OfficeArt Record Header): The 12-bit instance value for the record is variable.
    /// The 4-bit version value for the record is 0x0.
    /// The recType value is 0xF011.
    /// </summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.ClientData; }
    }

    /// <summary>
    /// Read an OfficeArtClientData.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      rh = new OfficeArtRecordHeader();
      rh.Read(reader);
    }

    /// <summary>
    /// Read from the byte array.
    /// </summary>
    /// <param name="buffer">The byte array.</param>
    /// <param name="offset">The start offset.</param>
    /// <returns>Next offset.</returns>
    public int Read(byte[] buffer, int offset)
    {
      rh = new OfficeArtRecordHeader();
      return rh.Read(buffer, offset);
    }

    public int Write(byte[] buffer, int offset)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Write an OfficeArtClientData.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      rh.recType = OfficeDrawingType;
      rh.recLen = 0;
      rh.Write(writer);
    }

    /// <summary>
    /// Not available.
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
      get { return 8; }
    }
  }

  /// <summary>
  /// An undefined structure; additional information MAY be stored by an OfficeDrawingType in the file.
  /// </summary>
  [CLSCompliant(false)]
  public class OfficeArtClientTextbox : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    /// <summary>
    /// A record header (RecordHeader) that specifies the record type and length.
    /// </summary>
    public OfficeArtRecordHeader rh { get; set; }

    /// <summary>
    /// ClientTextbox (OfficeArt Record Header): The 12-bit instance value for the record is variable. The
    /// 4-bit version value for the record is 0x0.
    /// The recType value is 0xF00D.
    /// </summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.ClientTextbox; }
    }

    /// <summary>
    /// Read an OfficeArtClientTextbox.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      rh = new OfficeArtRecordHeader();
      rh.Read(reader);
    }

    /// <summary>
    /// Read from the byte array.
    /// </summary>
    /// <param name="buffer">The byte array.</param>
    /// <param name="offset">The start offset.</param>
    /// <returns>Next offset.</returns>
    public int Read(byte[] buffer, int offset)
    {
      rh = new OfficeArtRecordHeader();
      return rh.Read(buffer, offset);
    }

    public int Write(byte[] buffer, int offset)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Write an OfficeArtClientTextbox.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      rh.recType = OfficeDrawingType;
      rh.recLen = 0;
      rh.Write(writer);
    }

    /// <summary>
    /// Not available.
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
      get { return 8; }
    }
  }

  /// <summary>
  /// This record specifies a connector rule.
  /// </summary>
  [CLSCompliant(false)]
  public class OfficeArtFConnectorRule : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    /// <summary>
    /// A record header (RecordHeader) that specifies the record type and length.
    /// </summary>
    public OfficeArtRecordHeader rh { get; set; }

    /// <summary>
    /// ruid (4 bytes):  A 32-bit unsigned integer that specifies the unique identifier of this rule.
    /// </summary>
    public uint ruid { get; set; }

    /// <summary>
    /// spidA (4 bytes):  A 32-bit unsigned integer that specifies an ID that refers to a shape that will be attached using cxnsptiA at the location shape connection site of cptiA.
    /// </summary>
    public uint spidA { get; set; }

    /// <summary>
    /// spidB (4 bytes):  A 32-bit unsigned integer that specifies an ID that refers to a shape that will be attached using cxnsptiB at the location shape connection site of cptiB.
    /// </summary>
    public uint spidB { get; set; }

    /// <summary>
    /// spidC (4 bytes):  A 32-bit unsigned integer that specifies the ID of the connector shape that will attach to the connector rule using cxnspidA and cxnspidB.
    /// </summary>
    public uint spidC { get; set; }

    /// <summary>
    /// cptiA (4 bytes):  A 32-bit unsigned integer that specifies the connection site on the shape referenced by spidA on which the end of the connector shape referenced by spidC is anchored.
    /// </summary>
    public uint cptiA { get; set; }

    /// <summary>
    /// cptiB (4 bytes):  A 32-bit unsigned integer that specifies the connection site on the shape referenced by spidB on which the end of the connector shape referenced by spidC is anchored.
    /// </summary>
    public uint cptiB { get; set; }

    /// <summary>
    ///  The 12-bit instance value for the record MUST be 0x001. The 4-bit version value for the record MUST be 0x1. The recType value MUST be 0xF11E.
    /// </summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.ConnectorRule; }
    }

    /// <summary>
    /// Read an OfficeArtFConnectorRule.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      rh = new OfficeArtRecordHeader();
      rh.Read(reader);

      this.ruid = reader.ReadUInt32();
      this.spidA = reader.ReadUInt32();
      this.spidB = reader.ReadUInt32();
      this.spidC = reader.ReadUInt32();
      this.cptiA = reader.ReadUInt32();
      this.cptiB = reader.ReadUInt32();
    }

    /// <summary>
    /// Read from the byte array.
    /// </summary>
    /// <param name="buffer">The byte array.</param>
    /// <param name="offset">The start offset.</param>
    /// <returns>Next offset.</returns>
    int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
    {
      rh = new OfficeArtRecordHeader();
      offset = rh.Read(buffer, offset);
      this.ruid = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      this.spidA = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      this.spidB = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      this.spidC = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      this.cptiA = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      this.cptiB = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      return offset;
    }

    int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Write an OfficeArtFConnectorRule.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      rh.recType = OfficeDrawingType;
      rh.recLen = 24;

      rh.Write(writer);
      writer.Write(ruid);
      writer.Write(spidA);
      writer.Write(spidB);
      writer.Write(spidC);
      writer.Write(cptiA);
      writer.Write(cptiB);
    }

    /// <summary>
    /// Not available.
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
      get { return 0x20; }
    }
  }

  /// <summary>
  /// This record specifies an arc rule.
  /// </summary>
  [CLSCompliant(false)]
  public class OfficeArtFArcRule : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    /// <summary>
    /// A record header (RecordHeader) that specifies the record type and length.
    /// </summary>
    public OfficeArtRecordHeader rh { get; set; }
    /// <summary>
    /// ruid (4 bytes):  A 32-bit unsigned integer that specifies the unique identifier of this rule.
    /// </summary>
    public uint ruid { get; set; }
    /// <summary>
    /// spid (4 bytes):  A 32-bit unsigned integer that specifies the connector shape (2) for this arc rule. The shape identifier MUST obey the note for spidCur (2).
    /// </summary>
    public uint spid { get; set; }

    /// <summary>
    /// The 12-bit instance value for the record MUST be 0x002. The 4-bit version value for the record MUST be 0x1.
    ///	The recType value MUST be 0xF120.
    /// </summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.ArcRule; }
    }

    /// <summary>
    /// Read an OfficeArtFArcRule.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      rh = new OfficeArtRecordHeader();
      rh.Read(reader);

      this.ruid = reader.ReadUInt32();
      this.spid = reader.ReadUInt32();
    }

    /// <summary>
    /// Read from the byte array.
    /// </summary>
    /// <param name="buffer">The byte array.</param>
    /// <param name="offset">The start offset.</param>
    /// <returns>Next offset.</returns>
    int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
    {
      rh = new OfficeArtRecordHeader();
      offset = rh.Read(buffer, offset);
      this.ruid = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      this.spid = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      return offset;
    }

    int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Write an OfficeArtFArcRule.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      rh.recType = OfficeDrawingType;
      rh.recLen = 8;

      rh.Write(writer);
      writer.Write(ruid);
      writer.Write(spid);
    }

    /// <summary>
    /// Not available.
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
      get { return 0x10; }
    }
  }

  /// <summary>
  /// This record specifies a callout rule.
  /// </summary>
  [CLSCompliant(false)]
  public class OfficeArtFCalloutRule : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    /// <summary>
    /// A record header (RecordHeader) that specifies the record type and length.
    /// </summary>
    public OfficeArtRecordHeader rh { get; set; }
    /// <summary>
    /// ruid (4 bytes):  A 32-bit unsigned integer that specifies the unique identifier of this rule.
    /// </summary>
    public uint ruid { get; set; }
    /// <summary>
    /// spid (4 bytes):  A 32-bit unsigned integer that specifies the callout shape to which this rule applies. The shape identifier MUST obey the note for spidCur (2).
    /// </summary>
    public uint spid { get; set; }

    /// <summary>
    /// The 12-bit instance value for the record MUST be 0x004. The 4-bit version value for the record MUST be 0x1.
    /// The recType value MUST be 0xF122.
    /// </summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.CalloutRule; }
    }

    /// <summary>
    /// Read an OfficeArtFCalloutRule.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      rh = new OfficeArtRecordHeader();
      rh.Read(reader);
      this.ruid = reader.ReadUInt32();
      this.spid = reader.ReadUInt32();
    }

    /// <summary>
    /// Read from the byte array.
    /// </summary>
    /// <param name="buffer">The byte array.</param>
    /// <param name="offset">The start offset.</param>
    /// <returns>Next offset.</returns>
    int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
    {
      rh = new OfficeArtRecordHeader();
      offset = rh.Read(buffer, offset);
      this.ruid = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      this.spid = (uint)(buffer[offset++] | (buffer[offset++]) << 8 | (buffer[offset++]) << 16 | (buffer[offset++]) << 24);
      return offset;
    }

    int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Write an OfficeArtFCalloutRule.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      rh.recType = OfficeDrawingType;
      rh.recLen = 8;

      rh.Write(writer);
      writer.Write(ruid);
      writer.Write(spid);
    }

    /// <summary>
    /// Not available.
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
      get { return 0x10; }
    }
  }
}
