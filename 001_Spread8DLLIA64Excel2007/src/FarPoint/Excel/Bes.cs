using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// Defines a constant Boolean value or an error value.
	/// </summary>
	[System.CLSCompliant(false)]public class Bes : IBiff8Structure
	{
		private byte bBoolErrRecord;
		private byte fErrorRecord;

		/// <summary>
		/// An unsigned integer specifying the Boolean or Error value as specified below by the fError field.
		/// </summary>
		public byte bBoolErr
		{
			get {return bBoolErrRecord;} set{bBoolErrRecord = value;}
		}
		/// <summary>
		/// An unsigned integer specifying the kind of the constant. If zero, then bBoolErr is a Boolean; otherwise it is an error value.
		/// </summary>
		public byte fError
		{
			get {return fErrorRecord;} set{fErrorRecord = value;}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			this.bBoolErrRecord = reader.ReadByte();
			this.fErrorRecord = reader.ReadByte();
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer) 
		{
			writer.Write(this.bBoolErrRecord);
			writer.Write(this.fErrorRecord);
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
		public int Size{get{return 2;}}
	}
}
