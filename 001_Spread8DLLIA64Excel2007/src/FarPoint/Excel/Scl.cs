using System;
using System.IO;
using System.Globalization;

namespace FarPoint.Excel
{
	[System.CLSCompliant(false)]
	public class Scl : IBiff8StructureOptimizedSupport
	{
		private Int16 _nscl;

		/// <summary>
		/// A 16-bit signed integer that specifies the numerator of the magnification fraction.
		/// </summary>
		public Int16 nscl
		{
			get{return _nscl;}
			set{_nscl = value;}
		}

		private Int16 _dscl; 

		/// <summary>
		/// A 16-bit signed integer that specifies the denominator of the magnification fraction.
		/// If this value is less than or equal to zero, the type of view shown in the print
		/// preview window SHOULD be used.
		/// </summary>
		public Int16 dscl
		{
			get{return _dscl;}
			set{_dscl = value;}
		}

		/// <summary>
		/// Get the fraction represented by nsclField divided by dsclField.
		/// </summary>
		public float Fraction
		{
			get
			{
				if(_dscl == 0)
				{
					throw new ArgumentException("dsclField");
				}

				float a = System.Convert.ToSingle(_nscl, CultureInfo.InvariantCulture);
				float b = System.Convert.ToSingle(_dscl, CultureInfo.InvariantCulture);
				return (float)(a / b);
			}
		}

		/// <summary>
		/// Reads the record from the	 stream
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			_nscl = reader.ReadInt16();
			_dscl = reader.ReadInt16();
		}

		/// <summary>
		/// Writes out the Scl record to the writer
		/// </summary>
		/// <param name="writer">>A BinaryWriter to write to.</param>
		public void Write(System.IO.BinaryWriter writer)
		{	
			writer.Write(_nscl);
			writer.Write(_dscl);
		}
		public int Read(byte[] buffer, int offset)
		{
			this._nscl = (short) (buffer[offset++] | (buffer[offset++] << 8));
			this._dscl = (short) (buffer[offset++] | (buffer[offset++] << 8));
			return offset;
		}

		public int Write(byte[] buffer, int offset)
		{
			throw new NotSupportedException();
		}

		public BiffRec Type
		{
			get{return BiffRec.SCL;}
		}

		public int Size
		{
			get{return 4;}
		}
	}
}
