using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// A string (MS-XLS XLUnicodeStringMin2): its character count, then, unless the count is 0, the string's characters as one
	/// XLUnicodeStringNoCch (section 2.5.293).
    /// </summary>
    [System.CLSCompliant(false)]public class XLUnicodeStringMin2 : IBiff8Structure
	{
		private ushort cchRecord;
		private XLUnicodeStringNoCch[] stRecord;

		/// <summary>
		/// The number of characters in the string.
		/// </summary>
		public ushort cch
		{
			get{return cchRecord;} set{cchRecord = value;}
		}
		/// <summary>
		/// The string's characters: one XLUnicodeStringNoCch, none when cch is 0.
		/// </summary>
		public XLUnicodeStringNoCch[] st
		{
			get{return stRecord;} set{stRecord = value;}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			this.cchRecord = reader.ReadUInt16();
			this.stRecord = new XLUnicodeStringNoCch[cchRecord == 0 ? 0 : 1];
			if (cchRecord > 0)
			{
				XLUnicodeStringNoCch xST = new XLUnicodeStringNoCch();
				xST.cch = (short)cchRecord;
				xST.Read(reader);
				this.stRecord[0] = xST;
			}
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer) 
		{
			writer.Write(this.cchRecord);
			foreach (XLUnicodeStringNoCch xST in this.stRecord)
			{
				xST.Write(writer);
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
		/// Gets the amount of bytes needed to write the record
		/// </summary>
		public int Size{get{return 2 + (st.Length == 0 ? 0 : st[0].Size);}}
	}
}
