using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies the end of a series of records that define the logical structure of chart sheet content or chart content. 
	/// </summary>
	[System.CLSCompliant(false)]public class End:IBiff8Structure
	{
		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer)
		{
		}
		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type
		{
			get {return BiffRec.END;}
		}
		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size{get{return 0;}}
	}
}
