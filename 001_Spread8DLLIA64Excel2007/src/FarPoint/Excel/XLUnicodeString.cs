using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// A Unicode string with a 2-byte character count (MS-XLS 2.5.294): cch, fHighByte, then the characters.
	/// </summary>
	public class XLUnicodeString : IBiff8Structure
	{
		private XLUnicodeStringNoCch st = new XLUnicodeStringNoCch();

		/// <summary>
		/// 1 when the characters take two bytes each.
		/// </summary>
		public byte fHighByte
		{
			get{return st.fHighByte;} set{st.fHighByte = value;}
		}
		/// <summary>
		/// The text; setting it keeps fHighByte unless a character needs two bytes.
		/// </summary>
		public string Text
		{
			get{return st.Text;} set{st.Text = value;}
		}

		public void Read(BinaryReader reader)
		{
			st.cch = (short)reader.ReadUInt16();
			st.Read(reader);
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write((ushort)st.cch);
			st.Write(writer);
		}

		public BiffRec Type
		{
			get {return BiffRec.NOTAVAILABLE;}
		}

		public int Size
		{
			get{return 2 + st.Size;}
		}
	}
}
