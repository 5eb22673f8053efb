namespace FarPoint.Excel
{
  using System;
  using System.IO;

  /// <summary>This record specifies all the drawing group information for a drawing.</summary>
  [CLSCompliant(false)]
  public class OfficeArtFDGG : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    /// <summary>One more than the maximum shape identifier used thus far.</summary>
    private uint _spidmax;
    /// <summary>One more than the total number of file identifier clusters, OfficeArtIDCL.</summary>
    private uint _cidcl;
    /// <summary>Total number of shapes saved.</summary>
    private uint _cspSaved;
    /// <summary>Total number of drawings saved.</summary>
    private uint _cdgSaved;

    /// <summary>One more than the maximum shape identifier used thus far.</summary>
    public uint spidmax
    {
      get { return this._spidmax; }
      set { this._spidmax = value; }
    }

    /// <summary>One more than the total number of file identifier clusters, OfficeArtIDCL.</summary>
    public uint cidcl
    {
      get { return this._cidcl; }
      set { this._cidcl = value; }
    }

    /// <summary>Total number of shapes saved.</summary>
    public uint cspSaved
    {
      get { return this._cspSaved; }
      set { this._cspSaved = value; }
    }

    /// <summary>Total number of drawings saved.</summary>
    public uint cdgSaved
    {
      get { return this._cdgSaved; }
      set { this._cdgSaved = value; }
    }

    /// <summary>Gets the OfficeArtRecordType supported by this class.</summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.Unknown; }
    }

    /// <summary>Reads data for the struct from the BinaryReader stream passed.</summary>
    public void Read(BinaryReader reader)
    {
      this.spidmax = reader.ReadUInt32();
      this.cidcl = reader.ReadUInt32();
      this.cspSaved = reader.ReadUInt32();
      this.cdgSaved = reader.ReadUInt32();
    }

    /// <summary>Reads the data for this class from the buffer.</summary>
    /// <param name="buffer">The source buffer.</param>
    /// <param name="offset">The current offset on the source buffer.</param>
    /// <returns>The new offset on the source buffer.</returns>
    public int Read(byte[] buffer, int offset)
    {
      this.spidmax = (uint)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      this.cidcl = (uint)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      this.cspSaved = (uint)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      this.cdgSaved = (uint)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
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
      writer.Write(this.spidmax);
      writer.Write(this.cidcl);
      writer.Write(this.cspSaved);
      writer.Write(this.cdgSaved);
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
        return 16;
      }
    }
  }
}
