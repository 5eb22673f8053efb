using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies parts of a string plus string length.
	/// </summary>
	[System.CLSCompliant(false)]public class WebString : IBiff8Structure
	{
		private short cchRecord;
		private XLUnicodeStringNoCch strRecord;
		byte padding;

		/// <summary>
		/// Specifies the number of characters in the str field plus any padding.
		/// </summary>
		public short cch
		{
			get {return cchRecord;} set{cchRecord = value;}
		}
		/// <summary>
		/// Specifies all characters of the web source or file destination without the string lengths.
		/// </summary>
		public XLUnicodeStringNoCch str
		{
			get {return strRecord;} set{strRecord = value;}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			this.cchRecord = reader.ReadInt16();
			this.strRecord = new XLUnicodeStringNoCch();
			this.strRecord.cch = this.cchRecord;
			this.strRecord.Read(reader);
			if ((strRecord.Size %2) == 1) 
			{
				padding = reader.ReadByte();
			}
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer) 
		{
			writer.Write(this.cchRecord);
			if (strRecord != null)
			{
				strRecord.Write(writer);
			}
			if ((strRecord.Size %2) == 1) 
			{
				writer.Write((byte)0);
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
			get{
				return 2 + strRecord.Size + (strRecord.Size %2);
			}
		}
	}
}
