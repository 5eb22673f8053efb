namespace FarPoint.Excel
{
  using System;
  using System.Collections.Generic;
  using System.IO;

  /// <summary>This record specifies the container for all the BLIPs used in the drawings.</summary>
  [CLSCompliant(false)]
  public class OfficeArtBStoreContainer : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
  {
    // pieces
    /// <summary>This record specifies the beginning of an Escher container record.</summary>
    private OfficeArtRecordHeader _rh;
    /// <summary>An array of OfficeArtFBSE for the @number BLIP entries in the persistent storage.</summary>
    private IOfficeDrawingStructure[] _rgfb;

    /// <summary>This record specifies the beginning of an Escher container record.</summary>
    public OfficeArtRecordHeader rh
    {
      get { return this._rh; }
      set { this._rh = value; }
    }

    /// <summary>An array of OfficeArtFBSE for the @number BLIP entries in the persistent storage.</summary>
    public IOfficeDrawingStructure[] rgfb
    {
      get { return this._rgfb; }
      set { this._rgfb = value; }
    }

    /// <summary>Gets the OfficeArtRecordType supported by this class.</summary>
    public OfficeArtRecordType OfficeDrawingType
    {
      get { return OfficeArtRecordType.BlipStoreEntryContainer; }
    }

    /// <summary>
    /// The count of the number of BLIP entries in the persistent storage. Each BLIP entry is represented by an OfficeArtFBSE and an OfficeArtBlipXXX subrecord.
    /// </summary>
    public int BlipCount
    {
      get
      {
        if (this.rgfb == null)
          return 0;
        return this.rgfb.Length / 2;
      }
    }

    /// <summary>
    /// Add a new BLIP entry to persistent storage.
    /// </summary>
    public void AddFileBlock(IOfficeDrawingStructure fileBlock)
    {
      List<IOfficeDrawingStructure> list = new List<IOfficeDrawingStructure>();
      if (this.rgfb != null)
      {
        list.AddRange(this.rgfb);
      }
      list.Add(fileBlock);
      if (!(fileBlock is OfficeArtFBSE))
      {
        ((OfficeArtFBSE)list[list.Count - 2]).OfficeArtBlipSize = fileBlock.Size;
      }
      this.rgfb = list.ToArray();
    }

    /// <summary>
    /// Gets the file block for the given blip id.
    /// </summary>
    public IOfficeDrawingStructure[] GetFileBlock(int blipId)
    {
      if (this.rgfb == null)
        return null;

      List<IOfficeDrawingStructure> list = new List<IOfficeDrawingStructure>();

      int blipCount = 0;
      for (int i = 0; i < this.rgfb.Length; i++)
      {
        if (this.rgfb[i] is OfficeArtFBSE)
          blipCount++;
        if (blipCount == blipId)
        {
          if (i + 1 < this.rgfb.Length)
          {
            list.Add(this.rgfb[i]);
            list.Add(this.rgfb[i + 1]);
          }
          break;
        }
      }

      if (list.Count == 0)
        return null;

      return list.ToArray();
    }

    /// <summary>Get the actual image data from the given file block.</summary>
    public byte[] GetImageData(int blipId)
    {
      if (this.rgfb == null)
        return null;

      IOfficeDrawingStructure image = null;

      int blipCount = 0;

      for (int i = 0; i < this.rgfb.Length; i++)
      {
        if (this.rgfb[i] is OfficeArtFBSE)
          blipCount++;
        if (blipCount == blipId)
        {
          if (i + 1 < this.rgfb.Length)
            image = this.rgfb[i + 1];
          break;
        }
      }

      if (image is OfficeArtBlipEMF)
      {
        byte[] buff = ((OfficeArtBlipEMF)image).BLIPFileData;
        if (((OfficeArtBlipEMF)image).metafileHeader.compression == 0)
          return OfficeArtBStoreContainer.Deflate(buff, true);
        return buff;
      }
      else if (image is OfficeArtBlipWMF)
      {
        byte[] buff = ((OfficeArtBlipWMF)image).BLIPFileData;
        if (((OfficeArtBlipWMF)image).metafileHeader.compression == 0)
          return OfficeArtBStoreContainer.Deflate(buff, true);
        return buff;
      }
      else if (image is OfficeArtBlipPICT)
      {
        byte[] buff = ((OfficeArtBlipPICT)image).BLIPFileData;
        if (((OfficeArtBlipPICT)image).metafileHeader.compression == 0)
          return OfficeArtBStoreContainer.Deflate(buff, true);
        return buff;
      }
      else if (image is OfficeArtBlipJPEG)
      {
        return ((OfficeArtBlipJPEG)image).BLIPFileData;
      }
      else if (image is OfficeArtBlipCMYKJPEG)
      {
        return ((OfficeArtBlipCMYKJPEG)image).BLIPFileData;
      }
      else if (image is OfficeArtBlipPNG)
      {
        return ((OfficeArtBlipPNG)image).BLIPFileData;
      }
      else if (image is OfficeArtBlipDIB)
      {
        return ((OfficeArtBlipDIB)image).BLIPFileData;
      }
      else if (image is OfficeArtBlipTIFF)
      {
        return ((OfficeArtBlipTIFF)image).BLIPFileData;
      }

      return null;
    }

    internal static byte[] Deflate(MemoryStream stream, bool strict)
    {
      MemoryStream outStream = new MemoryStream();
      int buffSize = strict ? 4092 : 1;
      ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream dos = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(outStream, new ICSharpCode.SharpZipLib.Zip.Compression.Deflater(), buffSize);
      byte[] buf1 = new byte[buffSize];
      int i1;
      try
      {
        while ((i1 = stream.Read(buf1, 0, buf1.Length)) > 0)
        {
          dos.Write(buf1, 0, i1);
        }
        dos.Close();
        outStream.Close();
        return outStream.ToArray();
      }
      catch
      {
        if (strict)
          return null;
        else
          return outStream.ToArray();
      }
    }

    /// <summary>Decompress the given data.</summary>
    /// <param name="inp">The input buffer to be decompressed.</param>
    /// <returns>A byte array containing the decompressed data.</returns>
    public static byte[] Deflate(byte[] inp, bool strict)
    {
      MemoryStream stream = new MemoryStream(inp);
      ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream iis = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(stream);
      MemoryStream outStream = new MemoryStream();
      int buffSize = strict ? 4092 : 1;
      byte[] buf1 = new byte[buffSize];
      int i1;
      try
      {
        while ((i1 = iis.Read(buf1, 0, buf1.Length)) > 0)
        {
          outStream.Write(buf1, 0, i1);
        }
        iis.Close();
        outStream.Close();
        return outStream.ToArray();
      }
      catch
      {
        if (strict)
          return null;
        else
          return outStream.ToArray();
      }
    }

    /// <summary>Reads data for the struct from the BinaryReader stream passed.</summary>
    public void Read(BinaryReader reader)
    {
      this.rh = new OfficeArtRecordHeader();
      this.rh.Read(reader);

      this.rgfb = this.ReadRecords(reader);
    }

    /// <summary>Reads the data for this class from the buffer.</summary>
    /// <param name="buffer">The source buffer.</param>
    /// <param name="offset">The current offset on the source buffer.</param>
    /// <returns>The new offset on the source buffer.</returns>
    public int Read(byte[] buffer, int offset)
    {
      this.rh = new OfficeArtRecordHeader();
      offset = this.rh.Read(buffer, offset);
      this.rgfb = this.ReadRecords(buffer, ref offset);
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

    private IOfficeDrawingStructure[] ReadRecords(BinaryReader reader)
    {
      List<IOfficeDrawingStructure> list = new List<IOfficeDrawingStructure>();
      while (true)
      {
        IOfficeDrawingStructure record = null;
        if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipStoreEntry, reader))
        {
          record = new OfficeArtFBSE();
          record.Read(reader);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipEMF, reader))
        {
          record = new OfficeArtBlipEMF();
          record.Read(reader);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipWMF, reader))
        {
          record = new OfficeArtBlipWMF();
          record.Read(reader);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipPICT, reader))
        {
          record = new OfficeArtBlipPICT();
          record.Read(reader);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipJPEG, reader))
        {
          record = new OfficeArtBlipJPEG();
          record.Read(reader);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipCMYKJPEG, reader))
        {
          record = new OfficeArtBlipCMYKJPEG();
          record.Read(reader);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipPNG, reader))
        {
          record = new OfficeArtBlipPNG();
          record.Read(reader);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipDIB, reader))
        {
          record = new OfficeArtBlipDIB();
          record.Read(reader);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipTIFF, reader))
        {
          record = new OfficeArtBlipTIFF();
          record.Read(reader);
        }
        else
        {
          break;
        }

        list.Add(record);
      }
      return list.ToArray();
    }

    private IOfficeDrawingStructure[] ReadRecords(byte[] buffer, ref int offset)
    {
      List<IOfficeDrawingStructure> list = new List<IOfficeDrawingStructure>();
      while (true)
      {
        IBiff8StructureOptimizedSupport record = null;
        if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipStoreEntry, buffer, offset))
        {
          record = new OfficeArtFBSE();
          offset = record.Read(buffer, offset);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipEMF, buffer, offset))
        {
          record = new OfficeArtBlipEMF();
          offset = record.Read(buffer, offset);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipWMF, buffer, offset))
        {
          record = new OfficeArtBlipWMF();
          offset = record.Read(buffer, offset);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipPICT, buffer, offset))
        {
          record = new OfficeArtBlipPICT();
          offset = record.Read(buffer, offset);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipJPEG, buffer, offset))
        {
          record = new OfficeArtBlipJPEG();
          offset = record.Read(buffer, offset);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipCMYKJPEG, buffer, offset))
        {
          record = new OfficeArtBlipCMYKJPEG();
          offset = record.Read(buffer, offset);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipPNG, buffer, offset))
        {
          record = new OfficeArtBlipPNG();
          offset = record.Read(buffer, offset);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipDIB, buffer, offset))
        {
          record = new OfficeArtBlipDIB();
          offset = record.Read(buffer, offset);
        }
        else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BlipTIFF, buffer, offset))
        {
          record = new OfficeArtBlipTIFF();
          offset = record.Read(buffer, offset);
        }
        else
        {
          break;
        }

        list.Add(record as IOfficeDrawingStructure);
      }
      return list.ToArray();
    }

    /// <summary>Writes data contains within struct to the BinaryWriter passed.</summary>
    public void Write(BinaryWriter writer)
    {
      this.rh.recType = this.OfficeDrawingType;
      this.rh.recLen = (uint)(this.Size - 8);
      this.rh.Write(writer);
      for (int i = 0; i < this.rgfb.Length; i++)
      { 
        this.rgfb[i].Write(writer);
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
        int size = 8;
        for (int i = 0; i < this.rgfb.Length; i++)
        {
          if (this.rgfb[i] != null)
            size += this.rgfb[i].Size;
        }
        return size;
      }
    }
  }
}
