using System;
using System.IO;

namespace FarPoint.Excel
{ 
	/// <summary>
	/// [MS-ODRAW]: OfficeArtBlipDIB
	/// </summary>
	[CLSCompliant(false)] 
	public class OfficeArtBlipDIB : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
	{
		/// <summary>
		/// 8 bytes, record header.
		/// </summary>
		private OfficeArtRecordHeader _rh;
		/// <summary>
		/// 16 bytes, MD4 digest of the BLIP in the stream, not used. 
		/// Must be ignored on read.
		/// </summary>
		private byte[] _rgbUid1;
		/// <summary>
		/// 16 bytes, MD4 digest of the BLIP in the stream, optional.
		/// </summary>
		private byte[] _rgbUid2;
		/// <summary>
		/// 1 byte, the trailing junk which may be written by some applications after the defined 
		/// content such as a BLIPFileData.
		/// </summary>
		private byte _tag;
		/// <summary>
		/// Variable length, OfficeArtDIB.
		/// </summary>
		private byte[] _BLIPFileData;

		/// <summary>
		/// OfficeArt record header.
		/// </summary>
		public OfficeArtRecordHeader rh
		{
			get
			{
				return _rh;
			}
			set
			{
				_rh = value;
			}
		}

		/// <summary>
		/// MD4 digest of the BLIP in the stream, not used. Must be ignored on read.
		/// </summary>
		public byte[] rgbUid1
		{
			get
			{
				return _rgbUid1;
			}
			set
			{
				_rgbUid1 = value;
			}
		}

		/// <summary>
		/// MD4 digest of the BLIP in the stream, optional.
		/// </summary>
		public byte[] rgbUid2
		{
			get
			{
				return _rgbUid2;
			}
			set
			{
				_rgbUid2 = value;
			}
		}

		/// <summary>
		/// The trailing junk which may be written by some applications after the defined content such as a BLIPFileData.
		/// </summary>
		public byte tag
		{
			get
			{
				return _tag;
			}
			set
			{
				_tag = value;
			}
		}

		/// <summary>
		/// OfficeArtDIB.
		/// </summary>
		public byte[] BLIPFileData
		{
			get
			{
				return _BLIPFileData;
			}
			set
			{
				_BLIPFileData = value;
			}
		}

		/// <summary>
		///  Office Drawing Type - IOfficeDrawingStructure
		/// </summary>
		public OfficeArtRecordType OfficeDrawingType
		{
			get
			{
				return OfficeArtRecordType.BlipDIB;
			}
		}

		/// <summary>
		/// Read from a Biff8 stream.
		/// </summary>
		/// <param name="reader">
		/// BinaryReader.
		/// </param>
		public void Read(BinaryReader reader)
		{
			this.rh = new OfficeArtRecordHeader();
			this.rh.Read(reader);

			uint bytesToRead = 0;
			if (this.rh.recInstance == 0x7A8) 
			{
				if (this.rh.recLen < 17)
				{
					throw new Exception();
				}
				this.rgbUid1 = reader.ReadBytes(16);
				bytesToRead = this.rh.recLen - 17;
			}
			else if (this.rh.recInstance ==  0x7A9)
			{
				this.rgbUid1 = reader.ReadBytes(16);
				this.rgbUid2 = reader.ReadBytes(16);
				if (this.rh.recLen < 33)
				{
					throw new Exception();
				}
				bytesToRead = this.rh.recLen - 33;
			}
			else
			{
				throw new Exception();
			}

			this.tag = reader.ReadByte();
			if (bytesToRead > int.MaxValue ||
				(reader.BaseStream.CanSeek && bytesToRead > reader.BaseStream.Length - reader.BaseStream.Position))
			{
				throw new Exception();
			}
			this.BLIPFileData = reader.ReadBytes((int)bytesToRead);
		}

		int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
		{
			this.rh = new OfficeArtRecordHeader();
			offset = this.rh.Read(buffer, offset);

			uint bytesToRead = 0;
			if (this.rh.recInstance == 0x7A8)
			{
				this.rgbUid1 = new byte[16];
				Array.Copy(buffer, offset, this.rgbUid1, 0, 16);
				offset = offset + 16;
				if (this.rh.recLen < 17)
				{
					throw new Exception();
				}
				bytesToRead = this.rh.recLen - 17;
			}
			else if (this.rh.recInstance == 0x7A9)
			{
				this.rgbUid1 = new byte[16];
				Array.Copy(buffer, offset, this.rgbUid1, 0, 16);
				offset = offset + 16;
				this.rgbUid2 = new byte[16];
				Array.Copy(buffer, offset, this.rgbUid2, 0, 16);
				offset = offset + 16;
				if (this.rh.recLen < 33)
				{
					throw new Exception();
				}
				bytesToRead = this.rh.recLen - 33;
			}
			else
			{
				throw new Exception();
			}

			this.tag = buffer[offset++];

			if (bytesToRead > (uint)(buffer.Length - offset))
			{
				throw new Exception();
			}

			this.BLIPFileData = new byte[bytesToRead];
			Array.Copy(buffer, offset, this.BLIPFileData, 0, (int)bytesToRead);
			offset = offset + (int)bytesToRead;

			return offset; ;
		}

		/// <summary>
		/// Not implemented.
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Write to a Biff8 stream.
		/// </summary>
		/// <param name="writer">
		/// BinaryWriter.
		/// </param>
		public void Write(BinaryWriter writer)
		{
			this.rh.recType = this.OfficeDrawingType;
			this.rh.recLen = (uint)(this.Size - 8);

			this.rh.Write(writer);

			writer.Write(this.rgbUid1);
			if (this.rgbUid2 != null)
			{
				writer.Write(this.rgbUid2);
			}
			writer.Write(this.tag);
			writer.Write(this.BLIPFileData);
		}

		/// <summary>
		/// Not supported - always resturns BiffRec.NOTAVAILABLE.
		/// </summary>
		public BiffRec Type
		{
			get { return BiffRec.NOTAVAILABLE; }
		}

		/// <summary>
		/// This is calculated from BLIPFileData.Length plus: 25 bytes (without optional rgbUid2) or 41 bytes (with optional rgbUid2)
		/// </summary>
		public int Size
		{
			get
			{
				if (this.rgbUid2 == null)
				{
					return (25 + BLIPFileData.Length);
				}
				else
				{
					return (41 + BLIPFileData.Length);
				}
			}
		}
	}
}
