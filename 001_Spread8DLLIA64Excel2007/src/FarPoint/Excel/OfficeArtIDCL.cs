namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>This record specifies a file identifier cluster of a drawing.</summary>
  [CLSCompliant(false)]
  public class OfficeArtIDCL : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    /// <summary>Drawing identifier.</summary>
    private uint _dgid;
    /// <summary>One more than the maximum shape identifier used for this drawing.</summary>
    private uint _cspidCur;

    /// <summary>Drawing identifier.</summary>
    public uint dgid
    {
      get { return this._dgid; }
      set { this._dgid = value; }
    }

    /// <summary>One more than the maximum shape identifier used for this drawing.</summary>
    public uint cspidCur
    {
      get { return this._cspidCur; }
      set { this._cspidCur = value; }
    }

    /// <summary>Gets the OfficeArtRecordType supported by this class.</summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.Unknown; }
    }

    /// <summary>Reads data for the struct from the BinaryReader stream passed.</summary>
    public void Read(BinaryReader reader)
    {
      this.dgid = reader.ReadUInt32();
      this.cspidCur = reader.ReadUInt32();
    }

    /// <summary>Reads the data for this class from the buffer.</summary>
    /// <param name="buffer">The source buffer.</param>
    /// <param name="offset">The current offset on the source buffer.</param>
    /// <returns>The new offset on the source buffer.</returns>
    public int Read(byte[] buffer, int offset)
    {
      this.dgid = (uint)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      this.cspidCur = (uint)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      return offset;
    }

    /// <summary>Writes the data for this class into the buffer.</summary>
    /// <param name="buffer">The destination buffer.</param>
    /// <param name="offset">The current offset on the source buffer.</param>
    /// <returns>The new offset on the destination buffer.</returns>
    public int Write(byte[] buffer, int offset)
    {
      throw new NotSupportedException();
    }

    /// <summary>Writes data contains within struct to the BinaryWriter passed.</summary>
    public void Write(BinaryWriter writer)
    {
      writer.Write(this.dgid);
      writer.Write(this.cspidCur);
    }

    /// <summary>Must always return the Unknown record type.</summary>
    public BiffRec Type
    {
      get { return BiffRec.NOTAVAILABLE; }
    }

    /// <summary>Gets the size the Biff8 record in bytes.</summary>
    public int Size
    {
      get
      {
        return 8;
      }
    }
  }
}
