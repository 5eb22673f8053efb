namespace FarPoint.Excel
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.IO;

  /// <summary>This record specifies an array of file BLIP entries in the OfficeArtBStoreContainer record.</summary>
  [CLSCompliant(false)]
  public class OfficeArtFBSE : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    /// <summary>This record specifies the beginning of a file identifier cluster record.</summary>
    private OfficeArtRecordHeader _rh;
    /// <summary>This value specifies the recommended value for the table type for Win32 implementations for the BLIP in blipData.</summary>
    private MSOBLIPTYPE _btWin32;
    /// <summary>This value specifies the recommended value for the table type for Macintosh implementations for the BLIP in blipData.</summary>
    private MSOBLIPTYPE _btMacOS;
    /// <summary> An array of 16 bytes that represents the Microsoft Windows message digest 5 signature for the BLIP in blipData.</summary>
    private byte[] _rgbUid;
    /// <summary>Specifies an application-defined internal tag for this BLIP.</summary>
    private ushort _tag;
    /// <summary>Specifies the size of the associated undelayed pixel data (BlipData) in the delay stream.</summary>
    private uint _size;
    /// <summary>A reference count representing the number of references to this BLIP.</summary>
    private uint _cRef;
    /// <summary>Specifies the file offset of the associated pixel data (BlipData) of the BLIP in the delay stream.</summary>
    private uint _foDelay;
    /// <summary>An array of 8 bytes of which the later six bytes are unused.</summary>
    private byte[] _nameData;

    // other properties
    private Nullable<Int32> _ArtBlipSize = null;

    /// <summary>This record specifies the beginning of a file identifier cluster record.</summary>
    public OfficeArtRecordHeader rh
    {
      get { return this._rh; }
      set { this._rh = value; }
    }

    /// <summary>This value specifies the recommended value for the table type for Win32 implementations for the BLIP in blipData.</summary>
    public MSOBLIPTYPE btWin32
    {
      get { return this._btWin32; }
      set { this._btWin32 = value; }
    }

    /// <summary>This value specifies the recommended value for the table type for Macintosh implementations for the BLIP in blipData.</summary>
    public MSOBLIPTYPE btMacOS
    {
      get { return this._btMacOS; }
      set { this._btMacOS = value; }
    }

    /// <summary> An array of 16 bytes that represents the Microsoft Windows message digest 5 signature for the BLIP in blipData.</summary>
    public byte[] rgbUid
    {
      get { return this._rgbUid; }
      set { this._rgbUid = value; }
    }

    /// <summary>Specifies an application-defined internal tag for this BLIP.</summary>
    public ushort tag
    {
      get { return this._tag; }
      set { this._tag = value; }
    }

    /// <summary>Specifies the size of the associated undelayed pixel data (BlipData) in the delay stream.</summary>
    public uint size
    {
      get { return this._size; }
      set { this._size = value; }
    }

    /// <summary>A reference count representing the number of references to this BLIP.</summary>
    public uint cRef
    {
      get { return this._cRef; }
      set { this._cRef = value; }
    }

    /// <summary>Specifies the file offset of the associated pixel data (BlipData) of the BLIP in the delay stream.</summary>
    public uint foDelay
    {
      get { return this._foDelay; }
      set { this._foDelay = value; }
    }

    /// <summary> An array of 8 bytes of which the later six bytes are unused.</summary>
    public byte[] nameData
    {
      get { return this._nameData; }
      set { this._nameData = value; }
    }

    public string name
    {
      get
      {
        return Encoding.Unicode.GetString(this.nameData);
      }
      set
      {
        byte[] bytes = Encoding.Unicode.GetBytes(value);
        List<byte> list = new List<byte>(bytes);
        list.Add(0);
        this.nameData = list.ToArray();
      }
    }

    public Nullable<Int32> OfficeArtBlipSize
    {
      get { return this._ArtBlipSize; }
      set { this._ArtBlipSize = value; }
    }

    #region IOfficeDrawingStructure Members

    /// <summary>Gets the OfficeArtRecordType supported by this class.</summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.BlipStoreEntry; }
    }

    /// <summary>Reads data for the struct from the BinaryReader stream passed.</summary>
    public void Read(BinaryReader reader)
    {
      this.rh = new OfficeArtRecordHeader();
      this.rh.Read(reader);
      this.btWin32 = (MSOBLIPTYPE)reader.ReadByte();
      this.btMacOS = (MSOBLIPTYPE)reader.ReadByte();
      this.rgbUid = reader.ReadBytes(16);
      this.tag = reader.ReadUInt16();
      this.size = reader.ReadUInt32();
      this.cRef = reader.ReadUInt32();
      this.foDelay = reader.ReadUInt32();
      byte reserved = reader.ReadByte();
      byte nameLength = reader.ReadByte();
      byte reserved1 = reader.ReadByte();
      byte reserved2 = reader.ReadByte();
      this.nameData = reader.ReadBytes(nameLength);
      this.OfficeArtBlipSize = (Int32)((ulong)(this.rh.recLen + 8) - (ulong)this.Size);
    }

    int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
    {
      this.rh = new OfficeArtRecordHeader();
      offset = this.rh.Read(buffer, offset);
      this.btWin32 = (MSOBLIPTYPE)buffer[offset++];
      this.btMacOS = (MSOBLIPTYPE)buffer[offset++];
      this.rgbUid = new byte[16];
      Array.Copy(buffer, offset, this.rgbUid, 0, 16);
      offset += 16;
      this.tag = (UInt16)(buffer[offset++] | (buffer[offset++] << 8));
      this.size = (uint)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      this.cRef = (uint)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      this.foDelay = (uint)(buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
      offset += 1; // reserved 1 byte
      int nameLength = buffer[offset];
      offset += 3; // 1 byte namelength + 2 bytes reserved
      this.nameData = new byte[nameLength];
      Array.Copy(buffer, offset, this.nameData, 0, nameLength);
      offset += nameLength;

      this.OfficeArtBlipSize = (Int32)((ulong)(this.rh.recLen + 8) - (ulong)this.Size);

      return offset;
    }

    int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
    {
      throw new NotSupportedException();
    }

    /// <summary>Writes data contains within struct to the BinaryWriter passed.</summary>
    public void Write(BinaryWriter writer)
    {
      this.rh.recType = this.OfficeDrawingType;
      this.rh.recLen = (uint)(this.OfficeArtBlipSize + this.Size - 8);
      this.rh.Write(writer);
      writer.Write((byte)this.btWin32);
      writer.Write((byte)this.btMacOS);
      writer.Write(this.rgbUid);
      writer.Write(this.tag);
      writer.Write(this.size);
      writer.Write(this.cRef);
      writer.Write(this.foDelay);
      writer.Write((byte)0);
      writer.Write((byte)this.nameData.Length);
      writer.Write((byte)0);
      writer.Write((byte)0);
      writer.Write(this.nameData);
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
        return 8 + 1 + 1 + 16 + 2 + 4 + 4 + 4 + 1 + 1 + 1 + 1 + this.nameData.Length;
      }
    }
    #endregion
  }
}
