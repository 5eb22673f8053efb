using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Defines page footer information for a sheet.
	/// </summary>
	public class Footer:IBiff8Structure
	{
		private XLUnicodeString footerString = null;
		/// <summary>
		/// Page footer information to be printed for odd numbered pages if the sheet contains different information for
		/// odd and even page footers;or page footer information to be printed for all pages.
		/// </summary>
		public string FooterString
		{
			get
			{
				if (footerString != null)
				{
					return footerString.Text;
				}
				else
				{
					return String.Empty;
				}
			}
			set 
			{
				if (footerString == null)
				{
					footerString = new XLUnicodeString();
				}
				footerString.fHighByte = 0x1;
				footerString.Text = value;
			}
		}

		#region IBiff8Structure Members

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			footerString = new XLUnicodeString();
			footerString.Read(reader);
		}

		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			if (footerString != null) footerString.Write(writer);
		}

		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type
		{
			get
			{
				return BiffRec.FOOTER;
			}
		}

		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size
		{
			get
			{
				if (footerString == null) return 0;
				return footerString.Size;
			}
		}

		#endregion
	}
}
