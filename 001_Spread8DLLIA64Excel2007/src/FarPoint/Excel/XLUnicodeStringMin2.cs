using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies an unsigned integer followed by that number of XLUnicodeStringNoCch records (section 2.5.293) 
	/// containing the entries of a drop-down combo box.
    /// </summary>
    [System.CLSCompliant(false)]public class XLUnicodeStringMin2 : IBiff8Structure
	{
		private ushort cchRecord;
		private XLUnicodeStringNoCch[] stRecord;

		/// <summary>
		/// An unsigned integer specifying the number of entries that follow.
		/// </summary>
		public ushort cch
		{
			get{return cchRecord;} set{cchRecord = value;}
		}
		/// <summary>
		/// The entries of the drop-down combo box.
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
			this.stRecord = new XLUnicodeStringNoCch[cchRecord];
			for (int i=0; i<cchRecord; i++)
			{
				XLUnicodeStringNoCch xST = new XLUnicodeStringNoCch();
				xST.Read(reader);
				this.stRecord[i] = xST;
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
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size{get{return 2 + st.Length * (new XLUnicodeStringNoCch()).Size;}}
	}
}
