using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Defines page header information for a sheet.
	/// </summary>
	public class Header:IBiff8Structure
	{
		private XLUnicodeString headerString = null;
		/// <summary>
		/// Page header information to be printed for odd numbered pages if the sheet contains different information for
		/// odd and even page headers;or page header information to be printed for all pages.
		/// </summary>
		public string HeaderString
		{
			get
			{
				if (headerString != null)
				{
					return headerString.Text;
				}
				else
				{
					return String.Empty;
				}
			}
			set 
			{
				if (headerString == null)
				{
					headerString = new XLUnicodeString();
				}
				headerString.fHighByte = 0x1;
				headerString.Text = value;
			}
		}

		#region IBiff8Structure Members

		/// <summary>
		/// Read field from reader
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			headerString = new XLUnicodeString();
			headerString.Read(reader);
		}

		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			if (headerString != null) headerString.Write(writer);
		}

		/// <summary>
		/// Gets BIFF record type
		/// </summary>
		public BiffRec Type
		{
			get
			{
				return BiffRec.HEADER;
			}
		}

		/// <summary>
		/// Gets size for the record
		/// </summary>
		public int Size
		{
			get
			{
				if (headerString == null) return 0;
				return headerString.Size;
			}
		}

		#endregion
	}
}
