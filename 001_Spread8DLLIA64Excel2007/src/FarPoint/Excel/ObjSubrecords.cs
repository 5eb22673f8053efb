/*
 * Reads and writes the object subrecords of a BIFF8 object record, each led by a ushort ft tag.
 * Several kinds are carried only through UndefinedBiff8Structure with constructor arguments.
 * FtNts, FtMacro, FtLbsData and its nested LbsDropData parse their fields, and each one's Size is
 * kept equal to the bytes its Write emits. FtLbsData's layout depends on the cmo_ot value given to
 * its constructor and on flags read mid-record. Those flags decide which optional parts follow.
 * Every Read expects the stream to sit at the subrecord's ft field.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// FtCbls structure.
	/// </summary>
	public class FtCbls : UndefinedBiff8Structure
	{
		/// <summary>
		/// The class defines nothing beyond its constructor arguments, so all reading, writing and
		/// sizing come from the base class. The same holds for the other UndefinedBiff8Structure
		/// subclasses in this file.
		/// </summary>
		public FtCbls() : base(0x0010, (BiffRec)(-1)) { }
	}

	/// <summary>
	/// FtRbo structure.
	/// </summary>
	public class FtRbo : UndefinedBiff8Structure
	{
		public FtRbo() : base(0x000A, (BiffRec)(-1)) { }
	}

	/// <summary>
	/// FtSbs structure.
	/// </summary>
	public class FtSbs : UndefinedBiff8Structure
	{
		public FtSbs() : base(0x0018, (BiffRec)(-1)) { }
	}

	/// <summary>
	/// FtNts structure.
	/// </summary>
	public class FtNts : IBiff8Structure
	{
		#region fields
		byte[] _guid;
		bool _fSharedNote;
		#endregion

		#region Constructors & destructors

		public FtNts() {}

		#endregion

		#region Properties & Indexers

		public byte[] guid 
		{
			get { return this._guid; }
			set { this._guid = value; }
		}

		public bool fSharedNote
		{
			get { return this._fSharedNote; }
			set { this._fSharedNote = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Consumes 26 bytes: ft, the length field, a 16-byte guid, a ushort flag word and 4
		/// trailing bytes that are discarded. Any nonzero flag word counts as a shared note, not
		/// just 1.
		/// </summary>
		public void Read(BinaryReader reader)
		{
			reader.ReadUInt16(); //skip ft
			reader.ReadUInt16(); //skip cbFmlaNum
			guid = reader.ReadBytes(16);
			ushort flags = reader.ReadUInt16();
			fSharedNote = flags != 0x0000;
			reader.ReadBytes(4);
		}

		/// <summary>
		/// The length 0x0016 (22) covers 16 guid bytes, 2 flag bytes and 4 zero bytes. Guid must be
		/// set and be exactly 16 bytes long, or the output will not match Size. Writing a null byte
		/// array throws.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			writer.Write((ushort)0x000D); //ft
			writer.Write((ushort)0x0016); //cbFmlaNum
			writer.Write(guid);
			ushort flags = (ushort)(fSharedNote ? 0x0001 : 0x0000);
			writer.Write(flags);
			writer.Write((uint)0x00000000);
		}

		public BiffRec Type
		{
			get	{ return BiffRec.NOTAVAILABLE; }
		}

		public int Size
		{
			// 26 = 4 bytes of ft and length plus the 22 counted by the length field.
			get { return 0x001A; }
		}

		#endregion
	}

	/// <summary>
	/// FtMacro structure.
	/// </summary>
	[CLSCompliant(false)]
	public class FtMacro : IBiff8Structure
	{
		#region fields
		ObjFmla _fmla;
		#endregion

		#region Properties & Indexers

		public ObjFmla fmla 
		{
			get { return this._fmla; }
			set { this._fmla = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Only the ft tag is skipped here. The following length field and formula are read by
		/// ObjFmla, so fmla is always replaced on read.
		/// </summary>
		public void Read(BinaryReader reader)
		{
			reader.ReadUInt16(); //skip ft
			fmla = new ObjFmla(false);
			fmla.Read(reader);
		}

		/// <summary>
		/// fmla must be set before writing, since both Write and Size dereference it.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			writer.Write((ushort)0x0004); //ft
			fmla.Write(writer);
		}

		public BiffRec Type
		{
			get	{ return BiffRec.NOTAVAILABLE; }
		}

		public int Size
		{
			get { return 0x0002 + fmla.Size; }
		}

		#endregion
	}

	/// <summary>
	/// FtCblsData structure.
	/// </summary>
	public class FtCblsData : UndefinedBiff8Structure
	{
		public FtCblsData() : base(0x000C, (BiffRec)(-1)) { }
	}

	/// <summary>
	/// FtRboData structure.
	/// </summary>
	public class FtRboData : UndefinedBiff8Structure
	{
		public FtRboData() : base(0x0008, (BiffRec)(-1)) { }
	}

	/// <summary>
	/// FtEdoData structure.
	/// </summary>
	public class FtEdoData : UndefinedBiff8Structure
	{
		public FtEdoData() : base(0x000C, (BiffRec)(-1)) { }
	}

	/// <summary>
	/// FtLbsData structure.
	/// </summary>
	[CLSCompliant(false)]
	public class FtLbsData : IBiff8Structure
	{
		#region fields
		private ushort cmo_ot;
		private ushort _ft;
		private ushort _cbFContinued;
		private ObjFmla _fmla;
		private ushort _cLines;
		private ushort _iSel;
		private bool _fUseCB;
		private bool _fValidPlex;
		private bool _fValidIds;
		private bool _fNo3d;
		private byte _wListSelType;
		private byte _lct;
		private ushort _idEdit;
		private LbsDropData _dropData;
		private XLUnicodeString[] _rgLines;
		private byte[] _bsels;
		#endregion

		#region Constructors & destructors

		/// <summary>
		/// cmo_ot is the object type of the enclosing object. The value 0x0014 is the one case in
		/// which Read expects an LbsDropData block.
		/// </summary>
		public FtLbsData(ushort cmo_ot)
		{
			this.cmo_ot = cmo_ot;
		}

		#endregion

		#region Properties & Indexers
		public ushort ft
		{
			get { return this._ft; }
			set { this._ft = value; }
		}
		public ushort cbFContinued
		{
			get { return this._cbFContinued; }
			set { this._cbFContinued = value; }
		}
		public ObjFmla fmla
		{
			get { return this._fmla; }
			set { this._fmla = value; }
		}
		public ushort cLines
		{
			get { return this._cLines; }
			set { this._cLines = value; }
		}
		public ushort iSel
		{
			get { return this._iSel; }
			set { this._iSel = value; }
		}
		public bool fUseCB
		{
			get { return this._fUseCB; }
			set { this._fUseCB = value; }
		}
		public bool fValidPlex
		{
			get { return this._fValidPlex; }
			set { this._fValidPlex = value; }
		}
		public bool fValidIds
		{
			get { return this._fValidIds; }
			set { this._fValidIds = value; }
		}
		public bool fNo3d
		{
			get { return this._fNo3d; }
			set { this._fNo3d = value; }
		}
		public byte wListSelType
		{
			get { return this._wListSelType; }
			set { this._wListSelType = value; }
		}
		public byte lct
		{
			get { return this._lct; }
			set { this._lct = value; }
		}
		public ushort idEdit
		{
			get { return this._idEdit; }
			set { this._idEdit = value; }
		}
		public LbsDropData dropData
		{
			get { return this._dropData; }
			set { this._dropData = value; }
		}
		public XLUnicodeString[] rgLines
		{
			get { return this._rgLines; }
			set { this._rgLines = value; }
		}
		public byte[] bsels
		{
			get { return this._bsels; }
			set { this._bsels = value; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Unlike the other subrecords, this keeps ft and cbFContinued. After the formula come 8
		/// fixed bytes: cLines, iSel, a flag byte, lct and idEdit. In the flag byte, bits 0 to 3
		/// are booleans and bits 4 and 5 hold wListSelType. For example, 0x23 gives fUseCB,
		/// fValidPlex and wListSelType 2.
		/// </summary>
		public void Read(BinaryReader reader)
		{
			ft = reader.ReadUInt16(); 
			cbFContinued = reader.ReadUInt16(); 
			fmla = new ObjFmla(false);
			fmla.Read(reader);
			cLines = reader.ReadUInt16();
			iSel = reader.ReadUInt16();

			byte grbit = reader.ReadByte();

			fUseCB 		= (grbit & 0x01) == 0x01;
			fValidPlex 	= (grbit & 0x02) == 0x02;
			fValidIds 	= (grbit & 0x04) == 0x04;
			fNo3d		= (grbit & 0x08) == 0x08;
			wListSelType= (byte)((grbit >> 4) & 0x03);
			lct			= reader.ReadByte();
			idEdit		= reader.ReadUInt16();

			// Optional parts follow in this order, and each is read only under its own condition.
			// The drop data depends on the constructor's object type, the cLines strings on
			// fValidPlex, and the cLines selection bytes on a nonzero wListSelType. When a
			// condition fails, the matching property keeps its earlier value.
			if (cmo_ot == 0x0014)
			{
				dropData = new LbsDropData();
				dropData.Read(reader);
			}

			if (fValidPlex)
			{
				rgLines = new XLUnicodeString[cLines];
				for (int i = 0; i < cLines; i++)
				{
					rgLines[i] = new XLUnicodeString();
					rgLines[i].Read(reader);
				}
			}

			if (wListSelType != 0x00)
				bsels = reader.ReadBytes(cLines);
		}

		/// <summary>
		/// The output is driven by which properties are non-null, not by cmo_ot, fValidPlex or
		/// wListSelType. A caller changing the list must keep those flags, cLines and the arrays
		/// consistent. Otherwise the bytes written will not read back the same way.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			writer.Write(ft);
			writer.Write(cbFContinued);
			if (fmla != null)
				fmla.Write(writer);
			writer.Write(cLines);
			writer.Write(iSel);

			byte grbit = 0x00;
			if (fUseCB)
				grbit |= 0x01;
			if (fValidPlex)
				grbit |= 0x02;
			if (fValidIds)
				grbit |= 0x04;
			if (fNo3d)
				grbit |= 0x08;
			grbit |= (byte)(wListSelType << 4);
			writer.Write(grbit);
			writer.Write(lct);
			writer.Write(idEdit);
			if (dropData != null)
				dropData.Write(writer);

			if (rgLines != null && rgLines.Length > 0)
				for (int i = 0; i < rgLines.Length; i++)
					rgLines[i].Write(writer);

			if (bsels != null && bsels.Length > 0)
				writer.Write(bsels);
		}

		public BiffRec Type
		{
			get	{ return BiffRec.NOTAVAILABLE; }
		}

		/// <summary>
		/// The size is the 4 bytes of ft and cbFContinued, plus the formula, plus the 8 fixed
		/// bytes, plus each optional part present. Those are the same conditions Write uses. The
		/// bsels loop adds exactly bsels.Length.
		/// </summary>
		public int Size
		{
			get 
			{
				int result = 0x0004;
				if (fmla != null)
					result += fmla.Size;
				result += 0x0008;
				if (dropData != null)
					result += dropData.Size;
				if (rgLines != null && rgLines.Length > 0)
					for (int i = 0; i < rgLines.Length; i++)
						result += rgLines[i].Size;
				if (bsels != null)
					for (int i = 0; i < bsels.Length; i++)
						result++;

				return result;
			}
		}

		#endregion
	}

	/// <summary>
	/// LbsDropData structure.
	/// </summary>
	[CLSCompliant(false)]
	public class LbsDropData : IBiff8Structure
	{
		#region fields
		byte _wStyle;
		bool _fFiltered;
		ushort _cLine;
		ushort _dxMin;
		XLUnicodeString _str;
		#endregion

		#region Properties & Indexers

		public byte wStyle 
		{
			get { return this._wStyle; }
			set { this._wStyle = value; }
		}

		public bool fFiltered 
		{
			get { return this._fFiltered; }
			set { this._fFiltered = value; }
		}

		public ushort cLine 
		{
			get { return this._cLine; }
			set { this._cLine = value; }
		}

		public ushort dxMin 
		{
			get { return this._dxMin; }
			set { this._dxMin = value; }
		}

		public XLUnicodeString str 
		{
			get { return this._str; }
			set { this._str = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// The style is the low two bits of the first ushort and the filter flag is bit 0x0008,
		/// while the other bits are dropped. A pad byte is consumed after an odd-sized string, so
		/// this block always takes an even number of bytes.
		/// </summary>
		public void Read(BinaryReader reader)
		{
			ushort grbit 	= reader.ReadUInt16();
			wStyle			= (byte)(grbit & 0x03);
			fFiltered 		= (grbit & 0x0008) == 0x0008;
			cLine			= reader.ReadUInt16();
			dxMin			= reader.ReadUInt16();
			str				= new XLUnicodeString();
			str.Read(reader);
		
			if (str.Size % 2 == 1)
				reader.ReadByte();
		}

		/// <summary>
		/// str must be set. The pad byte mirrors Read so the block stays even in length.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			ushort grbit = wStyle;
			if (fFiltered) 
				grbit |= 0x0008;
			writer.Write(grbit);
			writer.Write(cLine);
			writer.Write(dxMin);
			str.Write(writer);
			if (str.Size % 2 == 1)
				writer.Write((byte)0x00);
		}

		public BiffRec Type
		{
			get	{ return BiffRec.NOTAVAILABLE; }
		}

		public int Size
		{
			// 6 covers the grbit, cLine and dxMin ushorts, and one extra byte is counted for
			// padding. For example, a 7-byte string gives 7 + 7 = 14, and an 8-byte string gives 6
			// + 8 = 14.
			get 
			{ 
				if (str.Size % 2 == 1)
					return 7 + str.Size;
				else
					return 6 + str.Size;
			}
		}

		#endregion
	}

	/// <summary>
	/// FtGboData structure.
	/// </summary>
	public class FtGboData : UndefinedBiff8Structure
	{
		public FtGboData() : base(0x000A, (BiffRec)(-1)) { }
	}
}
