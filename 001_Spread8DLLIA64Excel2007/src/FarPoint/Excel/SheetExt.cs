using System.IO;
using System;

namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies extended cell display related information for a worksheet.
	/// </summary>
	[System.CLSCompliant(false)]public class SheetExt : IBiff8Structure
	{
		private FrtHeader frtHeaderRecord;
		private uint cbRecord = 0;
		private int unusedRecord;
		private SheetExtOptional sheetExtOptionalRecord = null;

		/// <summary>
		/// An FrtHeader (section 2.5.220) that stores the type of record that follows, and a value which specifies the way that new rows and columns are formatted.
		/// </summary>
		public FrtHeader frtHeader 
		{
			get {return frtHeaderRecord;} set{frtHeaderRecord = value;}
		}
		/// <summary>
		/// An unsigned integer that specifies the size of the record in bytes.
		/// </summary>
		public uint cb 
		{
			get{return cbRecord;} set{cbRecord = value;}
		}
		/// <summary>
		/// Gets or sets the color of the sheet tab.
		/// </summary>
		public System.Drawing.Color TabColor
		{
			get
			{
				if (sheetExtOptionalRecord!=null)
				{
					return sheetExtOptionalRecord.cfColor.Color;
				}
				else
				{
					return Biff8Palette.GetColor(unusedRecord);
				}
			}
			set
			{
				unusedRecord = Biff8Palette.GetIndex(value,127);
			}
		}
		/// <summary>
		/// An optional SheetExtOptional object.
		/// </summary>
		public SheetExtOptional sheetExtOptional
		{
			get
			{return sheetExtOptionalRecord;}
			set
			{
				sheetExtOptionalRecord = value;
			}
		}
		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			// read frtHeader
			this.frtHeaderRecord = new FrtHeader();
			this.frtHeaderRecord.Read(reader);

			//read cb
			this.cbRecord = reader.ReadUInt32();

			//read unused
			this.unusedRecord = reader.ReadInt32();
			
			if (this.cbRecord == 0x28)
			{
				this.sheetExtOptionalRecord = new SheetExtOptional();
				this.sheetExtOptionalRecord.Read(reader);
			}
		}

		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer)
		{
			if (frtHeaderRecord != null)
			{
				// write FrtHeader object
				this.frtHeaderRecord.Write( writer);
			}
			else
			{
				// write FrtHeader with FrtHeader's rt field value
				frtHeaderRecord =  new FrtHeader();
				// rt field value for SheetExt should be 0x862
				frtHeaderRecord.rt = 0x862;
				frtHeaderRecord.Write(writer);
			}
			// write cb field
			writer.Write(cbRecord);
			// write unused field
			writer.Write(unusedRecord);
			if (cbRecord == 0x28)
			{
				// if optional field is not null then write it
				if (this.sheetExtOptionalRecord != null)
				{
					sheetExtOptionalRecord.Write(writer);
				}
			}
		}
		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type 
		{
			get {return BiffRec.SHEETEXT;}
		}
		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size
		{
			get
			{
				int size = frtHeaderRecord.Size + 4 + 4;
				if (this.cbRecord == 0x28)
				{
					size += sheetExtOptionalRecord.Size;
				}
				return size;
			}
		}
	}
}
