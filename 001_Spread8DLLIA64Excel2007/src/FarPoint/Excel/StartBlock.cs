using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies the beginning of the persisted data for an embedded OLE object.
	/// </summary>
	[System.CLSCompliant(false)]public class StartBlock : IBiff8Structure
	{
		private FrtHeaderOld frtHeaderOldRecord;
		private ObjectKind iObjectKindRecord;
		private ushort iObjectContextRecord;
		private ushort iObjectInstance1Record;
		private ushort iObjectInstance2Record;
		/// <summary>
		/// An optional record header (section 2.5.303) that specifies the beginning of the streamID refered to by this object. Record MUST be an STM, STP, or OVW object.
		/// </summary>
		public FrtHeaderOld frtHeaderOld
		{
			get {return frtHeaderOldRecord;} set{frtHeaderOldRecord = value;}
		}
		/// <summary>
		/// An unsigned integer specifying the context of the persisted data for the object that follows the STARTOBJECT record.
		/// </summary>
		public ObjectKind iObjectKind
		{
			get {return iObjectKindRecord;} set{iObjectKindRecord = value;}
		}
		/// <summary>
		/// An unsigned integer specifying the kind of persistance. Possible values are: 
		/// 0x01 -> STM
		/// 0x02 -> STP
		/// 0x04 -> OVW
		/// </summary>	
		public ushort iObjectContext
		{
			get {return iObjectContextRecord;} set{iObjectContextRecord = value;}
		}
		/// <summary>
		/// An unsigned integer that specifies the first part of a two-part instance key.
		/// </summary>
		public ushort iObjectInstance1
		{
			get {return iObjectInstance1Record;} set{iObjectInstance1Record = value;}
		}
		/// <summary>
		/// An unsigned integer that specifies the second part of a two-part instance key.
		/// </summary>
		public ushort iObjectInstance2
		{
			get {return iObjectInstance2Record;} set{iObjectInstance2Record = value;}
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

			//read iObjectContext
			this.iObjectContextRecord = reader.ReadUInt16();

			//read iObjectInstance1
			this.iObjectInstance1Record = reader.ReadUInt16();

			//read iObjectInstance2
			this.iObjectInstance2Record = reader.ReadUInt16();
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

			// write iObjectContext
			writer.Write(iObjectContextRecord);

			// write iObjectInstance1
			writer.Write(iObjectInstance1Record);

			// write iObjectInstance2
			writer.Write(iObjectInstance2Record);

		}
		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type 
		{
			get {return BiffRec.STARTBLOCK;}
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
