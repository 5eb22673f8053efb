/*
 * Defines the 8-byte OfficeArt record header and the drawing-group container built on it.
 * OfficeArtRecordHeader packs a version in the low 4 bits and an instance above them into one
 * 16-bit word, followed by a 16-bit record type and a 32-bit payload length, all little-endian.
 * The header can be read from a BinaryReader or from a byte array at an offset, but it can be
 * written only to a BinaryWriter. OfficeArtDggContainer reads its header, then up to six optional
 * children in a fixed order, taking each only when OfficeArtHelper sees its record type next. On
 * write it recomputes the header's type and length from the children that are present.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
	[CLSCompliant(false)]
	public class OfficeArtRecordHeader : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
	{
		/// <summary>
		/// Header length in bytes. OfficeArtHelper requires this many bytes before it peeks at a
		/// type, and Size returns the same 8.
		/// </summary>
		public const int SIZE = 8;

		#region fields
		/// <summary>
		/// recVer is the low 4 bits of the first word and recInstance is that word shifted down by
		/// 4. OfficeArtFRITContainer uses recInstance as its entry count.
		/// </summary>
		private byte _recVer;
		private ushort _recInstance;
		private OfficeArtRecordType _recType;
		/// <summary>
		/// Counts the bytes after the header. Writers set it to their Size minus 8.
		/// </summary>
		private uint _recLen;
		#endregion

		#region Properties & Indexers

		public byte recVer 
		{
			get { return this._recVer; }
			set { this._recVer = value; }
		}

		public ushort recInstance 
		{
			get { return this._recInstance; }
			set { this._recInstance = value; }
		}

		public OfficeArtRecordType recType 
		{
			get { return this._recType; }
			set { this._recType = value; }
		}

		public uint recLen 
		{
			get { return this._recLen; }
			set { this._recLen = value; }
		}

		public OfficeArtRecordType OfficeDrawingType
		{
			get	{ return OfficeArtRecordType.Unknown; }
		}

		#endregion

		#region Methods

		public void Read(BinaryReader reader)
		{
			// Example: a first word of 0x0013 gives recVer 3 and recInstance 1.
			short recVer_Instance	= reader.ReadInt16();
			recVer					= (byte)(recVer_Instance & 0x0F);
			recInstance				= (ushort)(recVer_Instance >> 4);
			recType					= (OfficeArtRecordType)reader.ReadUInt16();
			recLen					= reader.ReadUInt32();
		}

		public int Read(Byte[] buffer, int offset)
		{
			// Same layout as the reader overload, assembled by hand from little-endian bytes. The
			// returned offset is 8 past the start. There is no bounds check, so fewer than 8
			// remaining bytes throw IndexOutOfRangeException.
			short recVer_Instance	= (short)((int)buffer[offset++] | ((int)buffer[offset++]) << 8);
			recVer					= (byte)(recVer_Instance & 0x0F);
			recInstance				= (ushort)(recVer_Instance >> 4);
			recType					= (OfficeArtRecordType)((ushort)((int)buffer[offset++] | ((int)buffer[offset++]) << 8));
			recLen					= (uint)((int)buffer[offset++] | (int)buffer[offset++] << 8 | (int)buffer[offset++] << 16 | ((int)buffer[offset++]) << 24);
			return offset;
		}

		public int Write(Byte[] buffer, int offset)
		{
			// Only Write(BinaryWriter) can serialise a header.
			throw new System.NotSupportedException();
		}

		public void Write(BinaryWriter writer)
		{
			// Inverse of Read. recVer is not masked here, so it must fit in 4 bits or it corrupts
			// the instance bits.
			writer.Write((ushort)(recInstance << 4 | recVer));
			writer.Write((ushort)recType);
			writer.Write(recLen);
		}

		public BiffRec Type
		{
			get	{ return BiffRec.NOTAVAILABLE; }
		}

		public int Size
		{
			get { return 0x0008; }
		}

		#endregion
	}

	/// <summary>
	/// DggContainer structure.
	/// </summary>
	[CLSCompliant(false)]
	public class OfficeArtDggContainer : IOfficeDrawingStructure
	{
		#region fields
		/// <summary>
		/// Children in the order they are read and written; each one stays null when it is absent.
		/// </summary>
		OfficeArtRecordHeader _rh;
		OfficeArtFDGGBlock _drawingGroup;
		OfficeArtBStoreContainer _blipStore;
		OfficeArtFOPT _drawingPrimaryOptions;
		OfficeArtTertiaryFOPT _drawingTertiaryOptions;
		OfficeArtColorMRUContainer _colorMRU;
		OfficeArtSplitMenuColorContainer _splitColors;
		#endregion

		#region Properties & Indexers

		public OfficeArtRecordHeader rh 
		{
			get { return this._rh; }
			set { this._rh = value; }
		}

		public OfficeArtFDGGBlock drawingGroup 
		{
			get { return this._drawingGroup; }
			set { this._drawingGroup = value; }
		}

		public OfficeArtBStoreContainer blipStore 
		{
			get { return this._blipStore; }
			set { this._blipStore = value; }
		}

		public OfficeArtFOPT drawingPrimaryOptions 
		{
			get { return this._drawingPrimaryOptions; }
			set { this._drawingPrimaryOptions = value; }
		}

		public OfficeArtTertiaryFOPT drawingTertiaryOptions 
		{
			get { return this._drawingTertiaryOptions; }
			set { this._drawingTertiaryOptions = value; }
		}

		public OfficeArtColorMRUContainer colorMRU 
		{
			get { return this._colorMRU; }
			set { this._colorMRU = value; }
		}

		public OfficeArtSplitMenuColorContainer splitColors 
		{
			get { return this._splitColors; }
			set { this._splitColors = value; }
		}

		public OfficeArtRecordType OfficeDrawingType
		{
			get	{ return OfficeArtRecordType.DrawingGroupContainer; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Children are recognised only in this order, so a child that appears after a later-listed
		/// one is not read. recLen does not bound the scan.
		/// </summary>
		public void Read(BinaryReader reader)
		{
			// The reader must sit on the header. Afterwards it sits just after the last child that
			// was recognised.
			rh = new OfficeArtRecordHeader();
			rh.Read(reader);
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.DrawingGroup, reader))
			{
				drawingGroup = new OfficeArtFDGGBlock();
				drawingGroup.Read(reader);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BStoreContainer, reader))
			{
				blipStore = new OfficeArtBStoreContainer();
				blipStore.Read(reader);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.OPT, reader))
			{
				drawingPrimaryOptions = new OfficeArtFOPT();
				drawingPrimaryOptions.Read(reader);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.TertiaryOPT, reader))
			{
				drawingTertiaryOptions = new OfficeArtTertiaryFOPT();
				drawingTertiaryOptions.Read(reader);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ColorMRUContainer, reader))
			{
				colorMRU = new OfficeArtColorMRUContainer();
				colorMRU.Read(reader);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.SplitMenuColorContainer, reader))
			{
				splitColors = new OfficeArtSplitMenuColorContainer();
				splitColors.Read(reader);
			}
		}

		internal int Read(byte[] buffer, int offset)
		{
			rh = new OfficeArtRecordHeader();
			offset = rh.Read(buffer, offset);
			// PeekRecordType also returns false once fewer than 8 bytes remain, so a truncated
			// buffer just leaves the remaining children null.
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.DrawingGroup, buffer, offset))
			{
				drawingGroup = new OfficeArtFDGGBlock();
				offset = drawingGroup.Read(buffer, offset);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.BStoreContainer, buffer, offset))
			{
				blipStore = new OfficeArtBStoreContainer();
				offset = blipStore.Read(buffer, offset);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.OPT, buffer, offset))
			{
				drawingPrimaryOptions = new OfficeArtFOPT();
				offset = drawingPrimaryOptions.Read(buffer, offset);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.TertiaryOPT, buffer, offset))
			{
				drawingTertiaryOptions = new OfficeArtTertiaryFOPT();
				offset = drawingTertiaryOptions.Read(buffer, offset);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ColorMRUContainer, buffer, offset))
			{
				colorMRU = new OfficeArtColorMRUContainer();
				offset = colorMRU.Read(buffer, offset);
			}
			if(OfficeArtHelper.PeekRecordType(OfficeArtRecordType.SplitMenuColorContainer, buffer, offset))
			{
				splitColors = new OfficeArtSplitMenuColorContainer();
				offset = splitColors.Read(buffer, offset);
			}
			// Points just past the last child read, so the caller can continue parsing from there.
			return offset;
		}

		public void Write(BinaryWriter writer)
		{
			// rh must already exist, for example from Read. Its type and length are overwritten
			// here, while recVer and recInstance are written as they stand.
			rh.recType = OfficeDrawingType;
			// recLen excludes the 8 header bytes. With only a 24-byte drawingGroup, Size is 32 and
			// recLen is 24.
			rh.recLen = (uint)(this.Size - 8);
			rh.Write(writer);
			if (drawingGroup != null)
				drawingGroup.Write(writer);
			if (blipStore != null)
				blipStore.Write(writer);
			if (drawingPrimaryOptions != null)
				drawingPrimaryOptions.Write(writer);
			if (drawingTertiaryOptions != null)
				drawingTertiaryOptions.Write(writer);
			if (colorMRU != null)
				colorMRU.Write(writer);
			if (splitColors != null)
				splitColors.Write(writer);
		}

		public BiffRec Type
		{
			// This container is carried in the BIFF MSODRAWINGGROUP record.
			get	{ return BiffRec.MSODRAWINGGROUP; }
		}

		public int Size
		{
			get 
			{
				// The 8 header bytes plus the full size of each present child, including that
				// child's own header.
				int result = 8;
				if (drawingGroup != null)
					result += drawingGroup.Size;
				if (blipStore != null)
					result += blipStore.Size;
				if (drawingPrimaryOptions != null)
					result += drawingPrimaryOptions.Size;
				if (drawingTertiaryOptions != null)
					result += drawingTertiaryOptions.Size;
				if (colorMRU != null)
					result += colorMRU.Size;
				if (splitColors != null)
					result += splitColors.Size;
				return result;
			}
		}

		#endregion
	}
}
