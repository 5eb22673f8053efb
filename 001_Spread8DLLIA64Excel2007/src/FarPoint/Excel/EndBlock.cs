using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies the end of the persisted data for an embedded OLE object.
	/// </summary>
	[System.CLSCompliant(false)]public class EndBlock : IBiff8Structure
	{

		private FrtHeaderOld frtHeaderOldRecord;
		private ObjectKind iObjectKindRecord;
		private ushort unused1Record = 0;
		private ushort unused2Record = 0;
		private ushort unused3Record = 0;

		/// <summary>
		/// An optional record header (section 2.5.303) that specifies an OVW object that contains the persisted filter data that follows the STARTOBJECT record.
		/// </summary>
		public FrtHeaderOld frtHeaderOld
		{
			get {return frtHeaderOldRecord;} set{frtHeaderOldRecord = value;}
		}
		/// <summary>
		/// Specifies the context of the persisted data for the object that follows the STARTBLOCK record.
		/// </summary>
		public ObjectKind iObjectKind
		{
			get {return iObjectKindRecord;} set{iObjectKindRecord = value;}
		}
		/// <summary>
		/// An unsigned integer that MUST be ignored.
		/// </summary>
		public ushort unused1
		{
			get {return unused1Record;} set{unused1Record = value;}
		}
		/// <summary>
		/// An unsigned integer that MUST be ignored.
		/// </summary>
		public ushort unused2
		{
			get {return unused2Record;} set{unused2Record = value;}
		}
		/// <summary>
		/// An unsigned integer that MUST be ignored.
		/// </summary>
		public ushort unused3
		{
			get {return unused3Record;} set{unused3Record = value;}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			//read FrtHeaderOld
			this.frtHeaderOldRecord = new FrtHeaderOld();
			this.frtHeaderOldRecord.Read(reader);

			//read iObjectKind
			this.iObjectKindRecord = (ObjectKind)((ushort)reader.ReadInt16());

			unused1Record = reader.ReadUInt16();
			unused2Record = reader.ReadUInt16();
			unused3Record = reader.ReadUInt16();

		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer)
		{
			if (frtHeaderOldRecord!=null)
			{
				// write FrtHeaderOld
				this.frtHeaderOldRecord.Write( writer);
			}
			// write iObjectKind
			writer.Write((ushort)iObjectKindRecord);

			writer.Write(unused1Record);
			writer.Write(unused2Record);
			writer.Write(unused3Record);
		}
		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type 
		{
			get {return BiffRec.ENDBLOCK;}
		}
		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size
		{
			get
			{
				return new FrtHeaderOld().Size + 2 + 2 + 2 + 2;
			}
		}
	}

}
