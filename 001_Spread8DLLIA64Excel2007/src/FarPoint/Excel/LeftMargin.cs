using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies the left margin of the current sheet.
	/// </summary>
	public class LeftMargin:IBiff8Structure
	{
		private double numRecord;

		/// <summary>
		/// The value of the left page margin of the current sheet in inches.
		/// </summary>
		public double num
		{
			set
			{
				numRecord = value;
			}
			get
			{
				return numRecord;
			}
		}
		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			this.numRecord = reader.ReadDouble();
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			writer.Write(this.numRecord);
		}
		/// <summary>
		/// Gets BIFF record type
		/// </summary>
		public BiffRec Type
		{
			get
			{
				return BiffRec.LEFTMARGIN;
			}
		}

		/// <summary>
		/// Gets the size for the record
		/// </summary>
		public int Size
		{
			get
			{
				return 8;
			}
		}
	}
}
