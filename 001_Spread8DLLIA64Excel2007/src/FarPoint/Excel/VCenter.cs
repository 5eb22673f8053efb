using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies that the sheet is vertically centered when printed.
	/// </summary>
	public class VCenter:IBiff8Structure
	{
		private bool vcenterRecord;
		/// <summary>
		/// Specifies if the sheet is vertically centered when printed.
		/// </summary>
		public bool vcenter
		{
			set
			{ vcenterRecord = value;}
			get
			{
				return vcenterRecord;
			}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			vcenterRecord = (reader.ReadInt16()==1);
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			if (vcenterRecord)
				writer.Write((Int16)1);
			else
				writer.Write((Int16)0);
		}

		/// <summary>
		/// Gets BIFF record type
		/// </summary>
		public BiffRec Type
		{
			get
			{
				return BiffRec.VCENTER;
			}
		}
		/// <summary>
		/// Gets size for the record
		/// </summary>
		public int Size
		{
			get
			{
				return 2;
			}
		}
	}
}
