/*
 * Turns a six-byte object subrecord into nine boolean flags and back. Read skips the two leading
 * ushort fields and unpacks one ushort bit mask into the properties. Write emits fixed values for
 * those two fields and rebuilds the mask from the properties. The six bytes written match the
 * constant Size. Bit 0x0040 has no property, so it is never set on output.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// FtPioGrbit structure.
	/// </summary>
	public class FtPioGrbit : IBiff8Structure
	{
		#region fields
		bool _fAutoPict;
		bool _fDde;	
		bool _fPrintCalc;
		bool _fIcon;
		bool _fCtl;
		bool _fPrstm;
		bool _fCamera;
		bool _fDefaultSize;
		bool _fAutoLoad;
		#endregion

		#region Properties & Indexers

		public bool fAutoPict
		{
			get { return this._fAutoPict; }
			set { this._fAutoPict = value; }
		}
	
		public bool fDde
		{
			get { return this._fDde; }
			set { this._fDde = value; }
		}	
	
		public bool fPrintCalc
		{
			get { return this._fPrintCalc; }
			set { this._fPrintCalc = value; }
		}	
	
		public bool fIcon
		{
			get { return this._fIcon; }
			set { this._fIcon = value; }
		}	
	
		public bool fCtl
		{
			get { return this._fCtl; }
			set { this._fCtl = value; }
		}	
	
		public bool fPrstm
		{
			get { return this._fPrstm; }
			set { this._fPrstm = value; }
		}	
	
		public bool fCamera
		{
			get { return this._fCamera; }
			set { this._fCamera = value; }
		}	
	
		public bool fDefaultSize
		{
			get { return this._fDefaultSize; }
			set { this._fDefaultSize = value; }
		}	
	
		public bool fAutoLoad
		{
			get { return this._fAutoLoad; }
			set { this._fAutoLoad = value; }
		}	
	
		#endregion

		#region Methods

		/// <summary>
		/// The stream must sit at the start of the subrecord, and three ushorts (6 bytes) are
		/// consumed. For example, a mask of 0x0301 sets fAutoPict, fDefaultSize and fAutoLoad and
		/// clears the rest.
		/// </summary>
		public void Read(BinaryReader reader)
		{
			reader.ReadUInt16(); //skip ft
			reader.ReadUInt16(); //skip cbFmlaNum

			ushort grbit = reader.ReadUInt16();

			fAutoPict	= (grbit & 0x0001) == 0x0001;
			fDde 		= (grbit & 0x0002) == 0x0002;
			fPrintCalc	= (grbit & 0x0004) == 0x0004;
			fIcon		= (grbit & 0x0008) == 0x0008;
			fCtl		= (grbit & 0x0010) == 0x0010;
			fPrstm		= (grbit & 0x0020) == 0x0020;
			fCamera		= (grbit & 0x0080) == 0x0080;
			fDefaultSize= (grbit & 0x0100) == 0x0100;
			fAutoLoad	= (grbit & 0x0200) == 0x0200;
		}

		/// <summary>
		/// Writes ft = 0x0008 and a count of 2 (the mask's byte length), then the mask, giving 6
		/// bytes in total to agree with Size. Flags are ORed in one at a time, so any combination
		/// is allowed.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			writer.Write((ushort)0x0008); //ft
			writer.Write((ushort)2); //cbFmlaNum

			ushort grbit = 0;
			if (fAutoPict)
				grbit |= 0x0001;
			if (fDde)
				grbit |= 0x0002;
			if (fPrintCalc)
				grbit |= 0x0004;
			if (fIcon)
				grbit |= 0x0008;
			if (fCtl)
				grbit |= 0x0010;
			if (fPrstm)
				grbit |= 0x0020;
			if (fCamera)
				grbit |= 0x0080;
			if (fDefaultSize)
				grbit |= 0x0100;
			if (fAutoLoad)
				grbit |= 0x0200;
			writer.Write(grbit);
		}

		public BiffRec Type
		{
			get	{ return BiffRec.NOTAVAILABLE; }
		}

		public int Size
		{
			get { return 0x0006; }
		}

		#endregion
	}

	
}
