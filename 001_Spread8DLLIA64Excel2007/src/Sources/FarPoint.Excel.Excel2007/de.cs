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

	public void SetName(string A_0)
	{
		name = A_0;
	}
	public string GetName()
	{
		return name;
	}
	public void SetColor(NodeColor A_0)
	{
		color = A_0;
	}
	public void SetObjectType(DirectoryObjectType A_0)
	{
		type = A_0;
	}
	public DirectoryObjectType GetObjectType()
	{
		return type;
	}
	public void SetLeft(int A_0)
	{
		left = A_0;
	}
	public int GetLeft()
	{
		return left;
	}
	public void SetRight(int A_0)
	{
		right = A_0;
	}
	public int GetRight()
	{
		return right;
	}
	public void SetChild(int A_0)
	{
		child = A_0;
	}
	public int GetChild()
	{
		return child;
	}
	public void SetCreated(DateTime A_0)
	{
		created = A_0;
	}
	public void SetModified(DateTime A_0)
	{
		modified = A_0;
	}
	public void SetStartSector(int A_0)
	{
		startSector = A_0;
	}
	public int GetStartSector()
	{
		return startSector;
	}
	public void SetSize(int A_0)
	{
		size = A_0;
	}
	public int GetSize()
	{
		return size;
	}
	public void SetData(Stream A_0)
	{
		data = A_0;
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
	public void Read(BinaryReader A_0)
	{
		byte[] nameBytes = A_0.ReadBytes(64);
		int nameLength = A_0.ReadUInt16();
		name = nameLength >= 2 ? Encoding.Unicode.GetString(nameBytes, 0, Math.Min(nameLength, 64) - 2) : string.Empty;
		type = (DirectoryObjectType)A_0.ReadByte();
		color = (NodeColor)A_0.ReadByte();
		left = A_0.ReadInt32();
		right = A_0.ReadInt32();
		child = A_0.ReadInt32();
		clsid = A_0.ReadBytes(16);
		stateBits = A_0.ReadInt32();
		created = FromFileTime(A_0.ReadInt64());
		modified = FromFileTime(A_0.ReadInt64());
		startSector = A_0.ReadInt32();
		size = A_0.ReadInt32();
		A_0.ReadInt32();
	}
	public void Write(BinaryWriter A_0)
	{
		byte[] nameBytes = new byte[64];
		int nameLength = 0;
		if (name.Length > 0)
		{
			string text = name.Length > 31 ? name.Substring(0, 31) : name;
			nameLength = Encoding.Unicode.GetBytes(text, 0, text.Length, nameBytes, 0) + 2;
		}
		A_0.Write(nameBytes);
		A_0.Write((ushort)nameLength);
		A_0.Write((byte)type);
		A_0.Write((byte)color);
		A_0.Write(left);
		A_0.Write(right);
		A_0.Write(child);
		A_0.Write(clsid);
		A_0.Write(stateBits);
		// MS-CFB: stream objects carry no times, the root no creation time.
		A_0.Write(type == DirectoryObjectType.Storage ? ToFileTime(created) : 0L);
		A_0.Write(type == DirectoryObjectType.Storage || type == DirectoryObjectType.Root ? ToFileTime(modified) : 0L);
		A_0.Write(type == DirectoryObjectType.Unallocated ? 0 : startSector);
		A_0.Write(type == DirectoryObjectType.Unallocated ? 0 : size);
		A_0.Write(0);
	}
	private static DateTime FromFileTime(long A_0)
	{
		if (A_0 <= 0 || A_0 > DateTime.MaxValue.ToFileTimeUtc())
		{
			return DateTime.MinValue;
		}
		return DateTime.FromFileTime(A_0);
	}
	private static long ToFileTime(DateTime A_0)
	{
		if (A_0 <= new DateTime(1601, 1, 2))
		{
			return 0L;
		}
		return A_0.ToFileTimeUtc();
	}
}
