using System.IO;
using System;

namespace FarPoint.Excel
{

	/// <summary>
	/// Specifies web publishing information.
	/// </summary>
	[System.CLSCompliant(false)]public class WebPub : IBiff8Structure
	{

		private int size;
		private FrtRefHeaderU frtRefHeaderURecord = null ;
		private byte twsRecord = 0;
		private byte twdRecord = 0;
		private bool fAutoRepublishRecord = false;
		private bool fMhtmlRecord = false;
		private int nStyleIdRecord = 0;
		private int cbRecord = 0;
		private WebString srcNameRecord;
		private WebString stFileDestRecord;
		private WebString stDivIdRecord;
		private WebString stTitleRecord;
		private int crtIDRecord;
		private byte[] frtRgbRecord;

		/// <summary>
		/// An FrtRefHeaderU (section 2.5.220) object that specifies the revision record header for a CRT record.
		/// MUST be written into CRT records in user workbook revision log
		/// </summary>
		public FrtRefHeaderU frtRefHeaderU
		{
			get {return frtRefHeaderURecord;} set{frtRefHeaderURecord = value;}
		}
		/// <summary>
		/// An unsigned integer specifying the type of WEB publishing.
		/// Possible values are:
		/// 0x05 = Entire Document (filtered HTML)
		/// 0x03 = Anchor (Sheet Name field specified)
		/// 0x06 = PivotTable
		/// </summary>
		public byte tws
		{
			get {return twsRecord;} set{twsRecord = value;}
		}
		/// <summary>
		/// An unsigned integer specifying the type of WEB document.
		/// </summary>
		public byte twd
		{
			get {return twdRecord;} set{twdRecord = value;}
		}
		/// <summary>
		/// A Boolean specifying whether AutoRepublish is on.
		/// </summary>
		public bool fAutoRepublish
		{
			get {return fAutoRepublishRecord;} set{fAutoRepublishRecord = value;}
		}
		/// <summary>
		/// A Boolean specifying whether to publish the document by using MHTML format or by using HTML format.
		/// </summary>
		public bool fMhtml
		{
			get {return fMhtmlRecord;} set{fMhtmlRecord = value;}
		}
		/// <summary>
		/// An unsigned integer specifying the style sheet to be used during the Web Sheet publishing.
		/// </summary>
		public int nStyleId
		{
			get {return nStyleIdRecord;} set{nStyleIdRecord = value;}
		}
		/// <summary>
		/// An unsigned integer specifying the number of bytes that immediately follow the cb field.
		/// </summary>
		public int cb
		{
			get {return cbRecord;} set{cbRecord = value;}
		}
		/// <summary>
		/// A Web Sheet.Source URL follows, no padding is required.
		/// </summary>
		public WebString srcName
		{
			get {return srcNameRecord;} set{srcNameRecord = value;}
		}
		/// <summary>
		/// A Web Sheet.Destination URL follows, no padding is required.
		/// </summary>
		public WebString stFileDest
		{
			get {return stFileDestRecord;} set{stFileDestRecord = value;}
		}
		/// <summary>
		/// A Web Sheet.ID follows, no padding is required.
		/// </summary>
		public WebString stDivId
		{
			get {return stDivIdRecord;} set{stDivIdRecord = value;}
		}
		/// <summary>
		/// A DocSaveAs.title follows, no padding required.
		/// </summary>
		public WebString stTitle
		{
			get {return stTitleRecord;} set{stTitleRecord = value;}
		}
		/// <summary>
		/// An unsigned integer identifying the entry in the user workbook revision log
		/// </summary>
		public int crtID
		{
			get {return crtIDRecord;} set{crtIDRecord = value;}
		}
		/// <summary>
		/// A variable-length Frt12UserWorkbookRevRgb that is padded at the end to a multiple of 2 bytes.
		/// </summary>
		public byte[] frtRgb
		{
			get {return frtRgbRecord;} set{frtRgbRecord = value;}
		}
		/// <summary>
		/// Creates a new WebPub object with size to be used for reading.
		/// </summary>
		/// <param name="size"></param>
		public WebPub(int size)
		{
			this.size = size;
		}
		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			frtRefHeaderURecord = new FrtRefHeaderU();
			frtRefHeaderURecord.Read(reader);
			twsRecord = reader.ReadByte();
			twdRecord = reader.ReadByte();
			Int16 bits = reader.ReadInt16();
			this.fAutoRepublishRecord = (bits&0x2) == 0x2;
			this.fMhtmlRecord = (bits&0x8) == 0x8;
			reader.ReadInt32();
			this.nStyleIdRecord = reader.ReadInt32();
			this.cbRecord = reader.ReadInt32();
			this.srcNameRecord = new WebString();
			this.srcNameRecord.Read(reader);
			this.stFileDestRecord = new WebString();
			this.stFileDestRecord.Read(reader);
			this.stDivIdRecord = new WebString();
			this.stDivIdRecord.Read(reader);
			this.stTitleRecord = new WebString();
			this.stTitleRecord.Read(reader);
			if (twsRecord == 0x05) 
			{
				this.crtIDRecord = reader.ReadInt32();
			}
			int size = this.size - (30 + srcNameRecord.Size+stFileDestRecord.Size+stDivIdRecord.Size+stTitleRecord.Size + (twsRecord == 0x05 ? 4:0) +2);
			frtRgbRecord = reader.ReadBytes(size);
			reader.ReadInt16(); // terminater..
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer)
		{
			if (frtRefHeaderURecord != null)
			{
				frtRefHeaderURecord.Write(writer);
			}
			writer.Write(this.twsRecord);
			writer.Write(this.twdRecord);
			int bits = 0;
			if (this.fAutoRepublishRecord) bits |= 0x2;
			if (this.fMhtmlRecord) bits |= 0x8;
			writer.Write((Int16)bits);
			writer.Write((Int32)0); //reserved...
			writer.Write(this.nStyleIdRecord);
			writer.Write(this.cbRecord);
			if (this.srcNameRecord != null)
			{
				srcNameRecord.Write(writer);
			}
			if (this.stFileDestRecord != null)
			{
				stFileDestRecord.Write(writer);
			}
			if (this.stDivIdRecord != null)
			{
				stDivIdRecord.Write(writer);
			}
			if (this.stTitleRecord != null)
			{
				stTitleRecord.Write(writer);
			}
			if (this.twsRecord == 0x05)
			{
				writer.Write(crtIDRecord);
			}
			if (frtRgbRecord != null && frtRgbRecord.Length >0)
				writer.Write(frtRgbRecord);
			writer.Write((Int16)0); // terminater
		}
		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type 
		{
			get {return BiffRec.WEBPUB;}
		}
		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size
		{
			get 
			{
				return size;
			}
			set
			{
				size = value; 
			}
		}
	}
}
