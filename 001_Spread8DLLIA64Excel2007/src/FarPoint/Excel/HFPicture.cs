using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies properties for images that will be inserted with a header or footer.
	/// </summary>
	public class HFPicture:IBiff8Structure
	{
		#region IBiff8Structure Members

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// This method is not implemneted 
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.MethodNotImplemented"));
		}

		/// <summary>
		/// Writes record to stream
		/// This method is not implemneted 
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.MethodNotImplemented"));
		}

		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type
		{
			get
			{
				return BiffRec.HFPICTURE;
			}
		}

		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// This method is not implemneted 
		/// </summary>
		public int Size
		{
			get
			{
				throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.MethodNotImplemented"));
			}
		}

		#endregion
	}
}
