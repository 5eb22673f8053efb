using System;
using System.IO;
using System.Text;

// Compound file directory entry (MS-CFB 2.6), 128 bytes on disk.
internal class DirectoryEntry
{
	public static int NoStream = -1;

	private string name = string.Empty;
	private DirectoryObjectType type = DirectoryObjectType.Unallocated;
	private NodeColor color = NodeColor.Black;
	private int left = NoStream;
	private int right = NoStream;
	private int child = NoStream;
	private byte[] clsid = new byte[16];
	private int stateBits;
	private DateTime created = DateTime.MinValue;
	private DateTime modified = DateTime.MinValue;
	private int startSector;
	private int size;
	private Stream data;

	public void SetName(string value)
	{
		name = value;
	}
	public string GetName()
	{
		return name;
	}
	public void SetColor(NodeColor value)
	{
		color = value;
	}
	public void SetObjectType(DirectoryObjectType value)
	{
		type = value;
	}
	public DirectoryObjectType GetObjectType()
	{
		return type;
	}
	public void SetLeft(int value)
	{
		left = value;
	}
	public int GetLeft()
	{
		return left;
	}
	public void SetRight(int value)
	{
		right = value;
	}
	public int GetRight()
	{
		return right;
	}
	public void SetChild(int value)
	{
		child = value;
	}
	public int GetChild()
	{
		return child;
	}
	public void SetCreated(DateTime value)
	{
		created = value;
	}
	public void SetModified(DateTime value)
	{
		modified = value;
	}
	public void SetStartSector(int value)
	{
		startSector = value;
	}
	public int GetStartSector()
	{
		return startSector;
	}
	public void SetSize(int value)
	{
		size = value;
	}
	public int GetSize()
	{
		return size;
	}
	public void SetData(Stream value)
	{
		data = value;
	}
	public Stream GetData()
	{
		return data;
	}
	// A stream below the cutoff lives in the mini stream.
	public bool IsInMiniStream()
	{
		return DataLength() < CompoundFile.MiniStreamCutoff;
	}
	// Root, storages and unused entries own no sectors of their own.
	public bool OwnsNoSectors()
	{
		return type != DirectoryObjectType.Stream;
	}
	public int SectorCount()
	{
		if (IsInMiniStream())
		{
			return 0;
		}
		return (int)((DataLength() + CompoundFile.SectorSize - 1) / CompoundFile.SectorSize);
	}
	public int MiniSectorCount()
	{
		if (!IsInMiniStream())
		{
			return 0;
		}
		return (int)((DataLength() + CompoundFile.MiniSectorSize - 1) / CompoundFile.MiniSectorSize);
	}
	private long DataLength()
	{
		return data == null ? 0 : data.Length;
	}
	public DirectoryEntry Clone()
	{
		DirectoryEntry copy = (DirectoryEntry)MemberwiseClone();
		copy.clsid = (byte[])clsid.Clone();
		return copy;
	}
	public void Read(BinaryReader reader)
	{
		byte[] nameBytes = reader.ReadBytes(64);
		int nameLength = reader.ReadUInt16();
		name = nameLength >= 2 ? Encoding.Unicode.GetString(nameBytes, 0, Math.Min(nameLength, 64) - 2) : string.Empty;
		type = (DirectoryObjectType)reader.ReadByte();
		color = (NodeColor)reader.ReadByte();
		left = reader.ReadInt32();
		right = reader.ReadInt32();
		child = reader.ReadInt32();
		clsid = reader.ReadBytes(16);
		stateBits = reader.ReadInt32();
		created = FromFileTime(reader.ReadInt64());
		modified = FromFileTime(reader.ReadInt64());
		startSector = reader.ReadInt32();
		size = reader.ReadInt32();
		reader.ReadInt32();
	}
	public void Write(BinaryWriter writer)
	{
		byte[] nameBytes = new byte[64];
		int nameLength = 0;
		if (name.Length > 0)
		{
			string text = name.Length > 31 ? name.Substring(0, 31) : name;
			nameLength = Encoding.Unicode.GetBytes(text, 0, text.Length, nameBytes, 0) + 2;
		}
		writer.Write(nameBytes);
		writer.Write((ushort)nameLength);
		writer.Write((byte)type);
		writer.Write((byte)color);
		writer.Write(left);
		writer.Write(right);
		writer.Write(child);
		writer.Write(clsid);
		writer.Write(stateBits);
		// MS-CFB: stream objects carry no times, the root no creation time.
		writer.Write(type == DirectoryObjectType.Storage ? ToFileTime(created) : 0L);
		writer.Write(type == DirectoryObjectType.Storage || type == DirectoryObjectType.Root ? ToFileTime(modified) : 0L);
		writer.Write(type == DirectoryObjectType.Unallocated ? 0 : startSector);
		writer.Write(type == DirectoryObjectType.Unallocated ? 0 : size);
		writer.Write(0);
	}
	private static DateTime FromFileTime(long fileTime)
	{
		if (fileTime <= 0 || fileTime > DateTime.MaxValue.ToFileTimeUtc())
		{
			return DateTime.MinValue;
		}
		return DateTime.FromFileTime(fileTime);
	}
	private static long ToFileTime(DateTime time)
	{
		if (time <= new DateTime(1601, 1, 2))
		{
			return 0L;
		}
		return time.ToFileTimeUtc();
	}
}
