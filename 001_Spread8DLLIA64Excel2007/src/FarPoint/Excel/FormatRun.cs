using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies the first character and its respective font index in a series of run-length font formatting instances. 
	/// </summary>
	[System.CLSCompliant(false)]public class FormatRun : IBiff8Structure
	{
		private ushort ichRecord;
		private FontIndex ifntRecord;
		/// <summary>
		/// Specifies the first character in a text string that this font assignment applies to.
		/// </summary>
		public ushort ich
		{
			get{return ichRecord;} set{ichRecord = value;}
		}
		/// <summary>
		/// Object specifying the font used for this text string.
		/// </summary>
		public FontIndex ifnt
		{
			get{return ifntRecord;} set{ifntRecord = value;}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			this.ichRecord = reader.ReadUInt16();
			// read IFntRun
			this.ifntRecord = new FontIndex();
			this.ifntRecord.Read(reader);
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer) 
		{
			writer.Write(this.ichRecord);
			if (this.ifntRecord !=null)
			{
				// write IFnt
				this.ifntRecord.Write( writer);
			}
		}
		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type 
		{
			get {return BiffRec.NOTAVAILABLE;}
		}
		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size{
				
			get{return 2 + new FontIndex().Size;}}
	}
}
