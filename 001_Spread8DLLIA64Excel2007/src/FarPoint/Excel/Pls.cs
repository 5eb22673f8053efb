using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies the device-specific print settings for the current sheet.
	/// </summary>
	public class Pls:IBiff8Structure
	{
		private int header;
		private byte[] rgbRecord;

		/// <summary>
		/// Contains device-specific configuration settings.
		/// </summary>
		public byte[] rgb
		{
			set
			{	rgbRecord = value;}
			get
			{
				return rgbRecord;
			}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			reader.ReadInt16(); //This count does not include the cb field
			this.rgbRecord = reader.ReadBytes(header - 2);
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			writer.Write((Int16)0);
			if (rgbRecord != null) writer.Write(rgbRecord);
		}

		/// <summary>
		/// Creates object with size
		/// </summary>
		/// <param name="size"></param>
		public Pls(int size)
		{
			this.header = size;
		}

		/// <summary>
		/// Gets BIFF record type
		/// </summary>
		public BiffRec Type
		{
			get
			{
				return BiffRec.PLS;
			}
		}
		/// <summary>
		/// Gets the size for the record
		/// </summary>
		public int Size
		{
			get
			{
				return header ;
			}
		}
	}
}
