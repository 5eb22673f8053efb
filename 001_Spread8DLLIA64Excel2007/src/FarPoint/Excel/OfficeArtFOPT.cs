using System;
using System.IO;

namespace FarPoint.Excel
{ 
	/// <summary>
	///[MS-ODRAW]: OfficeArtFOPT
	///The OfficeArtFOPT record specifies a collection of properties and their values.
	///The record header consists of a OfficeArtRecordHeader section followed immediately
	///by an array of 6-byte structures of type OfficeArtRGFOPTE.
	/// </summary>
	[CLSCompliant(false)] 
	public class OfficeArtFOPT : IOfficeDrawingStructure, ICloneable, IBiff8StructureOptimizedSupport
	{
		/// <summary>
		///[MS-ODRAW]: OfficeArtRecordHeader
		///The recVer member MUST be 0.
		///The recInstance member specifies the number of entries in the fopt member.
		///The recType member MUST be RT_FOPT(0xF00B).
		///The recLen member specifies the total number of bytes used to store the fopt member.
		///This value MUST equal the number of entries in fopt member multiplied by 6.
		/// </summary>
		private OfficeArtRecordHeader _rh;
		/// <summary>
		/// [MS-ODRAW]: OfficeArtRGFOPTE
		/// Specifies a property table containing the public Shape Properties defined by the 
		/// OfficeArtFOPT record that are not otherwise specified by one of more other 
		/// OfficeArtFSPs in the persisted Shape Structure.
		/// </summary>
		private OfficeArtRGFOPTE _fopt;

		/// <summary>
		/// OfficeArtRecordHeader
		/// </summary>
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

		/// <summary>
		/// OfficeArtRGFOPTE
		/// Specifies a property table containing the public Shape Properties defined by the 
		/// OfficeArtFOPT record that are not otherwise specified by one of more other 
		/// OfficeArtFSPs in the persisted Shape Structure.
		/// </summary>
		public OfficeArtRGFOPTE fopt
		{
			get
			{
				return _fopt;
			}
			set
			{
				_fopt = value;
			}
		}

		/// <summary>
		/// Office Drawing Type - IOfficeDrawingStructure
		/// </summary>
		public OfficeArtRecordType OfficeDrawingType
		{
			get
			{
				return OfficeArtRecordType.ShapeProperties;
			}
		}

		/// <summary>
		/// Read from a Biff8 stream.
		/// </summary>
		/// <param name="reader">
		/// BinaryReader.
		/// </param>
		public void Read(BinaryReader reader)
		{
			this.rh = new OfficeArtRecordHeader();
			this.rh.Read(reader);

			this.fopt = new OfficeArtRGFOPTE();
			this.fopt.PropertyCount = (uint)this.rh.recInstance;
			this.fopt.PropertyTableSize = this.rh.recLen;
			this.fopt.Read(reader);
		}

		/// <summary>
		/// Read from the supplied buffer.
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="offset"></param>
		public int Read(byte[] buffer, int offset)
		{
			this.rh = new OfficeArtRecordHeader();
			offset = this.rh.Read(buffer, offset);

			this.fopt = new OfficeArtRGFOPTE();
			this.fopt.PropertyCount = (uint)this.rh.recInstance;
			this.fopt.PropertyTableSize = this.rh.recLen;
			offset = this.fopt.Read(buffer, offset);

			return offset;
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		public int Write(byte[] buffer, int offset)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Write to a Biff8 stream.
		/// </summary>
		/// <param name="writer">
		/// BinaryWriter.
		/// </param>
		public void Write(BinaryWriter writer)
		{
			this.rh.recType = this.OfficeDrawingType;
			this.rh.Write(writer);
			this.fopt.Write(writer);
		}

		/// <summary>
		/// Not supported - always resturns BiffRec.NOTAVAILABLE.
		/// </summary>
		public BiffRec Type
		{
			get { return BiffRec.NOTAVAILABLE; }
		}

		/// <summary>
		/// This is calculated from the OfficeArtRecordHeader and fopt.
		/// </summary>
		public int Size
		{
			get
			{
				return (8 + this.fopt.Size);
			}
		}

		/// <summary>
		/// Return a cloned copy.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			OfficeArtFOPT cloned = (OfficeArtFOPT)this.MemberwiseClone();

			if (this.fopt != null)
			{
				cloned.fopt = (OfficeArtRGFOPTE)this.fopt.Clone();
			}

			return cloned;
		}
	}
}
