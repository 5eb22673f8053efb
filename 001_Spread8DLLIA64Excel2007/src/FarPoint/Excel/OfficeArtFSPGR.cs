using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Store the properties of the group shape and its children.
	/// </summary>
	[CLSCompliant(false)]
    public class OfficeArtFSPGR : IOfficeDrawingStructure
	{
		#region Fields

		/// <summary>
		/// Prefix
		/// </summary>
		private OfficeArtRecordHeader _prefixAccessData;

		/// <summary>
		/// Properties
		/// </summary>
		private int _xLeftData;
		private int _yTopData;
		private int _xRightData;
		private int _yBottomData;
		#endregion

		#region Properties
		/// <summary>
		/// OfficeArt record header
		/// </summary>
		public OfficeArtRecordHeader rh
		{
			get { return _prefixAccessData; }
			set { _prefixAccessData = value; }
		}

		/// <summary>
		/// x coordinate of the upper-left corner of the bounding rectangle of all the child shapes in the group.
		/// </summary>
		public int xLeft
		{
			get { return _xLeftData; }
			set { _xLeftData = value; }

		}

		/// <summary>
		/// The y coordinate of the upper-left corner of the bounding rectangle of all the child shapes in the group.
		/// </summary>
		public int yTop
		{
			get { return _yTopData; }
			set { _yTopData = value; }
		}

		/// <summary>
		/// The x coordinate of the lower-right corner of the bounding rectangle of all the child shapes in the group.
		/// </summary>
		public int xRight
		{
			get { return _xRightData; }
			set { _xRightData = value; }
		}

		/// <summary>
		/// The y coordinate of the lower-right corner of the bounding rectangle of all the child shapes in the group.
		/// </summary>
		public int yBottom
		{
			get { return _yBottomData; }
			set { _yBottomData = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the record type
		/// </summary>
		public OfficeArtRecordType OfficeDrawingType
		{
			get { return OfficeArtRecordType.ShapeGroup; }
		}

		/// <summary>
		/// Reads the properties from a BinaryReader
		/// </summary>
		public void Read(System.IO.BinaryReader reader)
		{
			// Record prefix
			rh = new OfficeArtRecordHeader();
			rh.Read(reader);

			// Record part
			xLeft = reader.ReadInt32();
			yTop = reader.ReadInt32();
			xRight = reader.ReadInt32();
			yBottom = reader.ReadInt32();
		}

		#endregion

		#region Internal Methods

		internal int Read( byte[] buffer, int offset )
		{
			rh = new OfficeArtRecordHeader();
			offset = rh.Read( buffer, offset );

			xLeft = buffer[offset++] | ( buffer[offset++] << 8 ) | ( buffer[offset++] << 16 ) | ( buffer[offset++] << 24 );
			yTop = buffer[offset++] | ( buffer[offset++] << 8 ) | ( buffer[offset++] << 16 ) | ( buffer[offset++] << 24 );
			xRight = buffer[offset++] | ( buffer[offset++] << 8 ) | ( buffer[offset++] << 16 ) | ( buffer[offset++] << 24 );
			yBottom = buffer[offset++] | ( buffer[offset++] << 8 ) | ( buffer[offset++] << 16 ) | ( buffer[offset++] << 24 );

			return offset;
		}

		#endregion

		#region IOfficeDrawingStructure Methods

		/// <summary>
		/// Writes data to a BinaryWriter.
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			/* Record prefix*/
			rh.recType = OfficeDrawingType;
			rh.recLen = (uint)(this.Size - OfficeArtRecordHeader.SIZE);
			rh.Write(writer);

			/* Data part */
			writer.Write(xLeft);
			writer.Write(yTop);
			writer.Write(xRight);
			writer.Write(yBottom);
		}

		/// <summary>
		/// Returns BIFF8 record type
		/// </summary>
		public FarPoint.Excel.BiffRec Type
		{
			get
			{
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Return size of the record in bytes
		/// </summary>
		public int Size
		{
			get
			{
				int len = 0;
				len += OfficeArtRecordHeader.SIZE;
				len += 16;

				return len;
			}
		}

		#endregion
	}
}
