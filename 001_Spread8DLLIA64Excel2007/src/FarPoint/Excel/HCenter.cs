using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies that the sheet is horizontally centered when printed.
	/// </summary>
	public class HCenter:IBiff8Structure
	{
		private bool hcenterRecord;

		/// <summary>
		/// Specifies if the sheet is horizontanlly centered when printed.
		/// </summary>
		public bool hcenter
		{
			set
			{ hcenterRecord = value;}
			get
			{
				return hcenterRecord;
			}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			hcenterRecord = (reader.ReadInt16()==1);
		}

		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			if (hcenterRecord)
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
				return BiffRec.HCENTER;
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
