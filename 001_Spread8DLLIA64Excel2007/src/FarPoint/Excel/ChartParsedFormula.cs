using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// Specifies a single Chart token array (as described in section 2.5.198 Formulas) including array constants.
	/// </summary>
	[System.CLSCompliant(false)]public class ChartParsedFormula : IBiff8Structure
	{
		private short cceChild;
		private byte[] rgceChild;
		/// <summary>
		/// An unsigned integer specifying size of the token array.
		/// </summary>
		public short cce
		{
			get {return cceChild;} set{cceChild = value;}
		}
		/// <summary>
		/// An array of bytes specifying a Chart token array + array constants (section 2.5.133).
		/// Has a size equal to cce bytes. Ends with as many array constants that follow all tokens in the Chart token array.
		/// </summary>
		public byte[] rgce
		{
			get {return rgceChild;} set{rgceChild = value;}
		}

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			this.cceChild = reader.ReadInt16();
			this.rgceChild = reader.ReadBytes(cceChild);
			if (cceChild != rgceChild.Length)
				throw new System.ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.OutOfRange"), "ChartParsedFormula");
		}
		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer) 
		{
			writer.Write(this.cceChild);
			if ( this.rgceChild != null ) 
			{
				writer.Write(this.rgceChild);
			}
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
		public int Size{
			get
			{
				int size = 2;
				size += rgceChild == null ? 0 : rgceChild.Length;
				return size;
			}
		}
	}
}
