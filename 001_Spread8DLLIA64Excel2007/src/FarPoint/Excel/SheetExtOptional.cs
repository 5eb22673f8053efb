using System.IO;
using System;

namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies extended cell display related information for a worksheet.
	/// </summary>
	public class SheetExtOptional:IBiff8Structure
	{
		private byte icvPlain12Record;
		private byte fCondFmtCalcRecord;
		private byte fNotPublishedRecord;
		private CFColor cfColorRecord;
		/// <summary>
		/// An unsigned integer that MUST be ignored.
		/// </summary>
		public byte icvPlain12
		{
			get {return icvPlain12Record;}
			set {icvPlain12Record = value;}
		}
		/// <summary>
		/// An unsigned integer that MUST be ignored.
		/// </summary>
		public byte fCondFmtCalc
		{
			get {return fCondFmtCalcRecord;}
			set {fCondFmtCalcRecord = value;}
		}
		/// <summary>
		/// An unsigned integer that MUST be ignored.
		/// </summary>
		public byte fNotPublished
		{
			get {return fNotPublishedRecord;}
			set {fNotPublishedRecord = value;}
		}
		/// <summary>
		/// An optional color (section 2.5.61).
		/// </summary>
		public CFColor cfColor
		{
			get {return cfColorRecord;}
			set {cfColorRecord = value;}
		}

		#region IBiff8Structure Members

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			Int32 bit=reader.ReadInt32();
			this.icvPlain12=(byte)(bit&0x7F);
			this.fCondFmtCalc=(byte)((bit>>7)&1);
			this.fNotPublished=(byte)((bit>>8)&1);
			this.cfColorRecord=new CFColor();
			this.cfColorRecord.Read(reader);
		}

		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			int bit=0;
			bit |= this.icvPlain12&0x7F;
			bit |= this.fCondFmtCalc<<7;
			bit |= this.fNotPublished<<8;
			writer.Write(bit);
			if (cfColorRecord!=null) this.cfColorRecord.Write(writer);
		}

		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type
		{
			get
			{
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size
		{
			get
			{
				return 4+cfColorRecord.Size;
			}
		}
		#endregion
	}
}
