using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies a cell reference.
	/// </summary>
	[System.CLSCompliant(false)]public class Cell : IBiff8Structure
	{
		private ushort rwRecord;
		private ushort colRecord;
		private ushort relFlagsRecord;

		/// <summary>
		/// Unsigned integer specifying the zero-based row index of the cell.
		/// </summary>
		public ushort rw
		{
			get {return rwRecord;} set{rwRecord = value;}
		}
		/// <summary>
		/// Unsigned integer specifying the zero-based column index of the cell.
		/// </summary>
		public ushort col
		{
			get {return colRecord;} set{colRecord = value;}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			this.rwRecord = reader.ReadUInt16();
			this.colRecord  = reader.ReadUInt16();
			this.relFlagsRecord = reader.ReadUInt16(); // relative flags
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer) 
		{
			writer.Write(this.rwRecord);
			writer.Write(this.colRecord);
			writer.Write(this.relFlagsRecord);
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
		public int Size{get{return 6;}}
	}
}
