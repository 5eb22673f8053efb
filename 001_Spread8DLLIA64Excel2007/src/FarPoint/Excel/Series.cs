/*
 * Holds a SERIES record as six 16-bit values, 12 bytes in all. They can be loaded from a
 * BinaryReader or decoded straight from a byte array, both in the order sdtX, sdtY, cValx, cValy,
 * sdtBSize, cValBSize. Writing goes only through the BinaryWriter overload, as the array overload
 * throws NotSupportedException.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
	[System.CLSCompliant(false)]
	public class Series : IBiff8StructureOptimizedSupport
	{
		private ushort _sdtX;

		public ushort sdtX
		{
			get	{ return _sdtX; }
			set	{ _sdtX = value; }
		}

		private ushort _sdtY;

		public ushort sdtY
		{
			get	{ return _sdtY; }
			set	{ _sdtY = value; }
		}

		private ushort _cValx;

		public ushort cValx
		{
			get	{ return _cValx; }
			set	{ _cValx = value; }
		}

		private ushort _cValy;

		public ushort cValy
		{
			get	{ return _cValy; }
			set	{ _cValy = value; }
		}

		private ushort _sdtBSize;

		public ushort sdtBSize
		{
			get	{ return _sdtBSize; }
			set	{ _sdtBSize = value; }
		}

		private ushort _cValBSize;

		public ushort cValBSize
		{
			get	{ return _cValBSize; }
			set	{ _cValBSize = value; }
		}
		/// <summary>
		/// Reads the record from the	 stream
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			_sdtX = reader.ReadUInt16();
			_sdtY = reader.ReadUInt16();
			_cValx = reader.ReadUInt16();
			_cValy = reader.ReadUInt16();
			_sdtBSize = reader.ReadUInt16();
			_cValBSize = reader.ReadUInt16();

		}

		/// <summary>
		/// Writes out the Series record to the writer
		/// </summary>
		/// <param name="writer">>A BinaryWriter to write to.</param>
		public void Write(System.IO.BinaryWriter writer)
		{
			writer.Write(_sdtX);
			writer.Write(_sdtY);
			writer.Write(_cValx);
			writer.Write(_cValy);
			writer.Write(_sdtBSize);
			writer.Write(_cValBSize);
		}
		/// <summary>
		/// Each value is read little-endian from two bytes, so 0x05 0x00 gives 5. The method
		/// returns the offset just past the 12 bytes it consumed, so 10 in becomes 22 out and the
		/// caller can continue with the next structure.
		/// </summary>
		public int Read(byte[] buffer, int offset)
		{
			this._sdtX = (ushort) (buffer[offset++] | (buffer[offset++] << 8));
			this._sdtY = (ushort) (buffer[offset++] | (buffer[offset++] << 8));
			this._cValx = (ushort) (buffer[offset++] | (buffer[offset++] << 8));
			this._cValy = (ushort) (buffer[offset++] | (buffer[offset++] << 8));
			this._sdtBSize = (ushort) (buffer[offset++] | (buffer[offset++] << 8));
			this._cValBSize = (ushort) (buffer[offset++] | (buffer[offset++] << 8));
			return offset;
		}

		public int Write(byte[] buffer, int offset)
		{
			throw new NotSupportedException();
		}

		public BiffRec Type
		{
			get{return BiffRec.SERIES;}
		}

		public int Size
		{
			// Six 16-bit fields, constant whatever their values.
			get{return 6*2;}
		}
	}

}
