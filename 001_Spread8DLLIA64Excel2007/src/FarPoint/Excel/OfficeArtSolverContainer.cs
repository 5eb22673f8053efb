using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Defines Solver settings for the work sheet or chart.
	/// </summary>
	[CLSCompliant(false)]
	public class OfficeArtSolverContainer : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
	{

		#region Fields

		private OfficeArtRecordHeader _rh;
		private IOfficeDrawingStructure[] _rgfb;

		#endregion

		#region Properties

		public OfficeArtRecordHeader rh
		{
			get
			{
				return _rh;
			}
			set
			{
				_rh = value;
			}
		}

		public IOfficeDrawingStructure[] rgfb
		{
			get
			{
				return _rgfb;
			}
			set
			{
				_rgfb = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the OfficeArt file type.
		/// </summary>
		public OfficeArtRecordType OfficeDrawingType
		{
			get
			{
				return OfficeArtRecordType.SolverContainer;
			}
		}

		/// <summary>
		/// Reads data from a BinaryReader.
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			rh = new OfficeArtRecordHeader();
			rh.Read(reader);

			rgfb = new IOfficeDrawingStructure[(int)rh.recInstance];
			for(int i=0;i<rgfb.Length;i++)
			{
				if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ConnectorRule,reader))
				{
					rgfb[i] = new OfficeArtFConnectorRule();					
				}
				else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ArcRule,reader))
				{
					rgfb[i] = new OfficeArtFArcRule();					
				}
				else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.CalloutRule,reader))
				{
					rgfb[i] = new OfficeArtFCalloutRule();					
				}
				else
				{
					throw(new Exception());
				}

				rgfb[i].Read(reader);
			}
		}

		#endregion

		#region IBiff8StructureOptimizedSupport Members

		/// <summary>
		/// Reads data from a buffer at the specified offset.
		/// </summary>
		/// <param name="buffer">Buffer from which data will be read.</param>
		/// <param name="offset">Offset from which data will be read.</param>
		/// <returns>The offset after reading.</returns>
		public int Read(byte[] buffer,int offset)
		{
			rh = new OfficeArtRecordHeader();
			offset = rh.Read(buffer,offset);

			rgfb = new IOfficeDrawingStructure[(int)rh.recInstance];
			for(int i=0;i<rgfb.Length;i++)
			{
				if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ConnectorRule,buffer,offset))
				{
					rgfb[i] = new OfficeArtFConnectorRule();					
				}
				else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ArcRule,buffer,offset))
				{
					rgfb[i] = new OfficeArtFArcRule();					
				}
				else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.CalloutRule,buffer,offset))
				{
					rgfb[i] = new OfficeArtFCalloutRule();					
				}
				else
				{
					throw(new Exception());
				}
				offset = ((IBiff8StructureOptimizedSupport)rgfb[i]).Read(buffer,offset);
			}

			return offset;
		}

		/// <summary>
		/// Writes data to specified buffer at the specified offset.
		/// </summary>
		/// <param name="buffer">Buffer into which data will be written.</param>
		/// <param name="offset">Offset to which data will be written.</param>
		/// <returns>The offset after reading.</returns>
		public int Write(byte[] buffer,int offset)
		{
			throw(new NotSupportedException());			
		}

		#endregion

		#region IOfficeDrawingStructure Methods

		/// <summary>
		/// Writes data to a BinaryWriter.
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			rh.recInstance = (ushort)rgfb.Length;
			rh.recType = OfficeDrawingType;
			rh.recLen = (uint)(this.Size - OfficeArtRecordHeader.SIZE);
			rh.Write(writer);

			for(int i=0;i<rgfb.Length;i++)
			{
				rgfb[i].Write(writer);
			}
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
				int size = 8;		// Header

				for(int i=0;i<rgfb.Length;i++)
				{
					size += rgfb[i].Size;
				}

				return size;
			}
		}

		#endregion

	}
}
