using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies an Xml token chain and the extensions that it extends.
	/// </summary>
	[System.CLSCompliant(false)]public class XmlTkChain : IBiff8Structure
	{
		private int size;
		private byte recordVersionRecord;
		private ushort xmltkParentRecord;
		private byte[] chainRecordsChild;
		/// <summary>
		/// An unsigned integer specifying the Xmlns correlation table version. Must be 3 (0x03).
		/// </summary>
		public byte recordVersion
		{
			get{return recordVersionRecord;} set{recordVersionRecord = value;}
		}
		/// <summary>
		/// An unsigned integer specifying the index of the most extended Xml token in the chain. 
		/// </summary>
		public ushort xmltkParent
		{
			get{return xmltkParentRecord;} set{xmltkParentRecord = value;}
		}
		/// <summary>
		/// A variable length array of XmlTkRecord records (section 2.4.361) specifying the Xml token chain, starting with the parent.
		/// </summary>
		public byte[] chainRecords
		{
			get{return chainRecordsChild;} set{chainRecordsChild = value;}
		}
		/// <summary>
		/// Creates a new XmlTkChain object with size to be used for reading.
		/// </summary>
		/// <param name="size"></param>
		public XmlTkChain(int size)
		{
			this.size=size;
		}
		/// <summary>
		/// Reads bytes from a stream and create the object.
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			this.recordVersionRecord = reader.ReadByte();
			reader.ReadByte(); // reserved, always 0
			this.xmltkParentRecord = reader.ReadUInt16();
			int length = this.size - 4;
			this.chainRecords = reader.ReadBytes(length);
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer) 
		{
			writer.Write((byte)0);
			writer.Write((byte)0);
			writer.Write(this.xmltkParentRecord);
			writer.Write(this.chainRecordsChild);
		}
		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type 
		{
			get {return BiffRec.NOTAVAILABLE;}
		}
		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size{get{return size;}}
	}
}
