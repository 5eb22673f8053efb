namespace FarPoint.Excel
{
  using System;
  using System.Collections.Generic;
  using System.IO;

  /// <summary>This record specifies all the drawing group information for a drawing.</summary>
  [CLSCompliant(false)]
  public class OfficeArtFDGGBlock : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    // pieces
    /// <summary>This record specifies the beginning of an Escher drawing group information record..</summary>
    private OfficeArtRecordHeader _rh;
    /// <summary>Specifies drawing group information for the Escher drawing in this file.</summary>
    private OfficeArtFDGG _head;
    /// <summary>An array of OfficeArtIDCL records.</summary>
    private OfficeArtIDCL[] rgidcl;


    /// <summary>This record specifies the beginning of an Escher drawing group information record..</summary>
    public OfficeArtRecordHeader rh
    {
      get { return this._rh; }
      set { this._rh = value; }
    }

    /// <summary>Specifies drawing group information for the Escher drawing in this file.</summary>
    public OfficeArtFDGG head
    {
      get { return this._head; }
      set { this._head = value; }
    }

    /// <summary>An array of OfficeArtIDCL records.</summary>
    public OfficeArtIDCL[] Rgidcl
    {
      get { return this.rgidcl; }
      set { this.rgidcl = value; }
    }

    /// <summary>
    /// Adds a file identifier cluster.
    /// </summary>
    public void AddIdcl(OfficeArtIDCL idcl)
    {
      List<OfficeArtIDCL> list = new List<OfficeArtIDCL>();
      if (this.Rgidcl != null)
      {
        list.AddRange(this.Rgidcl);
      }
      list.Add(idcl);
      this.Rgidcl = list.ToArray();
    }

    /// <summary>Gets the OfficeArtRecordType supported by this class.</summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.DrawingGroup; }
    }

    /// <summary>Reads data for the struct from the BinaryReader stream passed.</summary>
    public void Read(BinaryReader reader)
    {
      this.rh = new OfficeArtRecordHeader();
      this.rh.Read(reader);
      this.head = new OfficeArtFDGG();
      this.head.Read(reader);
      this.rgidcl = new OfficeArtIDCL[this.head.cidcl - 1];
      for (int i = 0; i < this.rgidcl.Length; i++)
      {
        this.rgidcl[i] = new OfficeArtIDCL();
        this.rgidcl[i].Read(reader);
      }
    }

    /// <summary>Reads the data for this class from the buffer.</summary>
    /// <param name="buffer">The source buffer.</param>
    /// <param name="offset">The current offset on the source buffer.</param>
    /// <returns>The new offset on the source buffer.</returns>
    public int Read(byte[] buffer, int offset)
    {
      this.rh = new OfficeArtRecordHeader();
      offset = this.rh.Read(buffer, offset);
      this.head = new OfficeArtFDGG();
      offset = this.head.Read(buffer, offset);
      this.rgidcl = new OfficeArtIDCL[this.head.cidcl - 1];
      for (int i = 0, length = this.rgidcl.Length; i < length; i++)
      {
        this.rgidcl[i] = new OfficeArtIDCL();
        offset = this.rgidcl[i].Read(buffer, offset);
      }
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
      this.rh.recType = this.OfficeDrawingType;
      this.rh.recLen = (uint)(this.Size - 8);
      this.rh.Write(writer);
      this.head.cidcl = (uint)(this.rgidcl.Length + 1);
      this.head.Write(writer);
      for (int i = 0; i < this.rgidcl.Length; i++)
      {
        this.rgidcl[i].Write(writer);
      }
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
        return 24 + this.rgidcl.Length * 8;
      }
    }
  }
}
