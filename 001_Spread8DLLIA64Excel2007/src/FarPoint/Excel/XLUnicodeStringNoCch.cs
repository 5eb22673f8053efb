using System.IO;
using System.Text;
namespace FarPoint.Excel
{
	/// <summary>
	/// A Unicode string without its character count (MS-XLS 2.5.296): fHighByte, then the characters,
	/// one byte each (Latin-1) when fHighByte is 0, two bytes each (UTF-16LE) when it is 1.
	/// The caller sets cch before Read.
	/// </summary>
	public class XLUnicodeStringNoCch : IBiff8Structure
	{
		private short cchRecord;
		private byte fHighByteRecord;
		private byte[] rgbRecord;

		/// <summary>
		/// The count of characters.
		/// </summary>
		public short cch
		{
			get{return cchRecord;} set{cchRecord = value;}
		}
		/// <summary>
		/// 1 when the characters take two bytes each.
		/// </summary>
		public byte fHighByte
		{
			get{return fHighByteRecord;} set{fHighByteRecord = value;}
		}
		/// <summary>
		/// The characters as stored.
		/// </summary>
		public byte[] rgb
		{
			get{return rgbRecord;} set{rgbRecord = value;}
		}
		/// <summary>
		/// The text; setting it keeps fHighByte unless a character needs two bytes.
		/// </summary>
		public string Text
		{
			get{return Decode(rgbRecord, fHighByteRecord);}
			set
			{
				string text = value ?? string.Empty;
				cchRecord = (short)text.Length;
				fHighByteRecord = NeedsHighByte(text) ? (byte)1 : fHighByteRecord;
				rgbRecord = Encode(text, fHighByteRecord);
			}
		}

		public void Read(BinaryReader reader)
		{
			fHighByteRecord = reader.ReadByte();
			rgbRecord = reader.ReadBytes(((ushort)cchRecord) * ((fHighByteRecord & 1) == 1 ? 2 : 1));
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write(fHighByteRecord);
			if (rgbRecord != null)
				writer.Write(rgbRecord);
		}

		public BiffRec Type
		{
			get {return BiffRec.NOTAVAILABLE;}
		}

		public int Size
		{
			get{return 1 + (rgbRecord == null ? 0 : rgbRecord.Length);}
		}

		internal static bool NeedsHighByte(string text)
		{
			foreach (char c in text)
			{
				if (c > '\u00FF')
					return true;
			}
			return false;
		}

		internal static byte[] Encode(string text, byte fHighByte)
		{
			if ((fHighByte & 1) == 1)
				return Encoding.Unicode.GetBytes(text);
			byte[] bytes = new byte[text.Length];
			for (int i = 0; i < text.Length; i++)
				bytes[i] = (byte)text[i];
			return bytes;
		}

		internal static string Decode(byte[] bytes, byte fHighByte)
		{
			if (bytes == null)
				return string.Empty;
			if ((fHighByte & 1) == 1)
				return Encoding.Unicode.GetString(bytes);
			char[] chars = new char[bytes.Length];
			for (int i = 0; i < bytes.Length; i++)
				chars[i] = (char)bytes[i];
			return new string(chars);
		}
	}
}
