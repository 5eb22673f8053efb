using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Looks at the header of the next OfficeArt record without consuming it.
	/// </summary>
	internal static class OfficeArtHelper
	{
		/// <summary>True if a whole record header follows and its recType is the one given; the reader's position is kept.</summary>
		public static bool PeekRecordType(OfficeArtRecordType type, BinaryReader reader)
		{
			Stream stream = reader.BaseStream;
			long position = stream.Position;
			if (stream.Length - position < OfficeArtRecordHeader.SIZE)
			{
				return false;
			}
			stream.Position = position + 2;
			ushort recType = reader.ReadUInt16();
			stream.Position = position;
			return recType == (ushort)type;
		}

		/// <summary>True if a whole record header follows at offset and its recType is the one given.</summary>
		public static bool PeekRecordType(OfficeArtRecordType type, byte[] buffer, int offset)
		{
			if (buffer == null || offset < 0 || buffer.Length - offset < OfficeArtRecordHeader.SIZE)
			{
				return false;
			}
			return (ushort)(buffer[offset + 2] | buffer[offset + 3] << 8) == (ushort)type;
		}
	}
}
