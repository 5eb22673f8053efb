using System.IO;

// The memory stream the Spread control's own streams are built in; its streams are copied out in blocks.
internal class SpreadMemoryStream : MemoryStream
{
	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] buffer = new byte[81920];
		source.Seek(0, SeekOrigin.Begin);
		int read;
		while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
		{
			destination.Write(buffer, 0, read);
		}
	}
}
