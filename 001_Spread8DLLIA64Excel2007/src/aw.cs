using System.IO;

// The memory stream the Spread control's own streams are built in; its streams are copied out in blocks.
internal class aw : MemoryStream
{
	public static void a(Stream A_0, Stream A_1)
	{
		byte[] buffer = new byte[81920];
		A_0.Seek(0, SeekOrigin.Begin);
		int read;
		while ((read = A_0.Read(buffer, 0, buffer.Length)) > 0)
		{
			A_1.Write(buffer, 0, read);
		}
	}
}
