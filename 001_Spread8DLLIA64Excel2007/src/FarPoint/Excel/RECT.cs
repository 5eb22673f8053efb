namespace FarPoint.Excel
{
  using System;
  using System.Drawing;
  using System.IO;

  [CLSCompliant(false)]
  public class RECT : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    private int _left;
    private int _top;
    private int _right;
    private int _bottom;

    public int left
    {
      get { return this._left; }
      set { this._left = value; }
    }

    public int top
    {
      get { return this._top; }
      set { this._top = value; }
    }

    public int right
    {
      get { return this._right; }
      set { this._right = value; }
    }

    public int bottom
    {
      get { return this._bottom; }
      set { this._bottom = value; }
    }

    public RECT()
    {
    }

    public RECT(Rectangle rect)
    {
      this.left = rect.Left;
      this.top = rect.Top;
      this.right = rect.Right;
      this.bottom = rect.Bottom;
    }

    #region IOfficeDrawingStructure Members

    /// <summary>Gets the OfficeArtRecordType supported by this class.</summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.Unknown; }
    }

    /// <summary>Reads data for the struct from the BinaryReader stream passed.</summary>
    public void Read(BinaryReader reader)
    {
      this.left = reader.ReadInt32();
      this.top = reader.ReadInt32();
      this.right = reader.ReadInt32();
      this.bottom = reader.ReadInt32();
    }

    /// <summary>Reads the data for this class from the buffer.</summary>
    /// <param name="buffer">The source buffer.</param>
    /// <param name="offset">The current offset on the source buffer.</param>
    /// <returns>The new offset on the source buffer.</returns>
    public int Read(byte[] buffer, int offset)
    {
      this.left = (int)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      this.top = (int)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      this.right = (int)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      this.bottom = (int)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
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
      writer.Write(this.left);
      writer.Write(this.top);
      writer.Write(this.right);
      writer.Write(this.bottom);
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
    #endregion
  }
}
