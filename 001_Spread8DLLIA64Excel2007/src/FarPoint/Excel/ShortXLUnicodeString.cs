using System.IO;
namespace FarPoint.Excel
{
	/// <summary>
	/// A Unicode string with a 1-byte character count (MS-XLS 2.5.240): cch, fHighByte, then the characters.
	/// </summary>
	public class ShortXLUnicodeString : IBiff8Structure
	{
		private XLUnicodeStringNoCch st = new XLUnicodeStringNoCch();

		/// <summary>
		/// True when the characters take two bytes each.
		/// </summary>
		public bool fHighByte
		{
			get{return st.fHighByte == 1;} set{st.fHighByte = value ? (byte)1 : (byte)0;}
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
			st.cch = reader.ReadByte();
			st.Read(reader);
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write((byte)st.cch);
			st.Write(writer);
		}

		public BiffRec Type
		{
			get {return BiffRec.NOTAVAILABLE;}
		}

		public int Size
		{
			get{return 1 + st.Size;}
		}
	}
}
