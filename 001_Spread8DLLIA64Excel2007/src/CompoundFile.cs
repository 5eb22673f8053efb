/*
 * Reads, edits and writes a compound file (MS-CFB) whose whole directory and stream data are held
 * in memory. Read checks the signature, loads the header, the FAT through the DIFAT, the mini FAT
 * and the directory, and copies every stream's bytes into memory. The add and remove methods edit
 * one flat entry list, where index 0 is the root and links are list indices, and rebuild each
 * parent's sibling tree as a balanced tree ordered by CompareNames. Write first runs
 * PrepareLayout, which plans a fresh set of tables and a new header from the entries. WriteFile
 * then places the data, directory, mini FAT, FAT and DIFAT, so PrepareLayout must run before it.
 * The static SectorSize and MiniSectorSize are shared by all instances and changed by every header
 * read.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using FarPoint.Excel;

internal class CompoundFile : IDisposable
{

	/// <summary>
	/// When its Product is SpreadWin, WriteFile always copies stream data with
	/// SpreadMemoryStream.CopyStream and Dispose closes every entry's data; a null product turns
	/// both off.
	/// </summary>
	private ISupportedProduct product;
	/// <summary>
	/// PrepareLayout replaces this with a fresh header before each write and fills in the chain
	/// starts and counts it computed.
	/// </summary>
	private CompoundFileHeader header = new CompoundFileHeader();
	/// <summary>
	/// Index 0 is the root, and every entry's left, right and child links are indices into this
	/// list, so any insertion or removal must keep those indices consistent.
	/// </summary>
	private DirectoryEntryList entries = new DirectoryEntryList();
	/// <summary>
	/// Sector numbers of the FAT sectors themselves, in order; the first come from the header's
	/// Difat array and the rest from the DIFAT chain.
	/// </summary>
	private AllocationTable fatSectors = new AllocationTable();
	/// <summary>
	/// Next-sector table for regular sectors; GetChain follows it from a start sector.
	/// </summary>
	private AllocationTable fat = new AllocationTable();
	/// <summary>
	/// Next-mini-sector table for streams stored in the mini stream, whose mini sectors live inside
	/// the root entry's chain.
	/// </summary>
	private AllocationTable miniFat = new AllocationTable();
	/// <summary>
	/// Work list of directory indices shared by ClearRemovals, MarkForRemoval and ApplyRemovals; it
	/// is emptied again after each removal.
	/// </summary>
	private List<int> removedIds = new List<int>();
	/// <summary>
	/// Default parent for the overloads without a parent; ReadDirectory sets it to the root name
	/// actually read.
	/// </summary>
	private string rootName = RootEntryName;
	/// <summary>
	/// Starts a file that holds only the root entry at index 0, with no child, no siblings, no data
	/// and EndOfChain as its start sector.
	/// </summary>
	public CompoundFile(ISupportedProduct product)
	{
		DirectoryEntry d = new DirectoryEntry();
		d.SetName(RootEntryName);
		d.SetColor(NodeColor.Black);
		d.SetChild(DirectoryEntry.NoStream);
		d.SetCreated(System.DateTime.Now);
		d.SetModified(System.DateTime.Now);
		d.SetLeft(DirectoryEntry.NoStream);
		d.SetRight(DirectoryEntry.NoStream);
		d.SetChild(DirectoryEntry.NoStream);
		d.SetObjectType(DirectoryObjectType.Root);
        d.SetStartSector(EndOfChain);
        d.SetSize(0);
		d.SetData((Stream)null);
		entries.Add(d);
		this.product = product;
	}
	public bool AddStorage(string name)
	{
		// Uses the current root name, so after Read it follows whatever root name the file
		// carries.
		return AddStorage(name, rootName);
	}
	public bool AddStorage(string name, string parent)
	{
        // The parent is the first Storage or Root entry whose upper-cased name starts with the
        // first character of the upper-cased parent name; only that one character is compared, and
        // an empty parent throws IndexOutOfRangeException.
        int n = -1;
        int i = 0;
        while (i < entries.GetCount())
        {
            if (entries.Get(i).GetName().ToUpper().StartsWith((parent.ToUpper()[0]).ToString()))
            {
                if (entries.Get(i).GetObjectType() == DirectoryObjectType.Storage || entries.Get(i).GetObjectType() == DirectoryObjectType.Root)
                {
                    n = i;
                    break;
                }
            }
            i++;
        }

		if (n == -1)
		{
			return false;
		}
		// An existing storage whose name starts with the given name counts as a duplicate and is
		// rejected rather than replaced.
		if (HasStorage(name, parent))
		{
			return false;
		}
		DirectoryEntry d = new DirectoryEntry();
		d.SetName(name);
		d.SetObjectType(DirectoryObjectType.Storage);
        d.SetColor(NodeColor.Black);
		d.SetChild(DirectoryEntry.NoStream);
		d.SetCreated(System.DateTime.Now);
		d.SetModified(System.DateTime.Now);
		d.SetStartSector(0);
		d.SetSize(0);
		entries.Add(d);
		// The new entry takes the last index, m, so no existing link needs renumbering.
		int m = entries.GetCount() - 1;
		// With no existing children the new entry becomes the parent's only child, a one-node
		// tree.
		if (entries.Get(n).GetChild() == DirectoryEntry.NoStream)
		{
			d.SetLeft(DirectoryEntry.NoStream);
			d.SetRight(DirectoryEntry.NoStream);
			entries.Get(n).SetChild(m);
		}
		else
		{
            // Otherwise all children are gathered (the parent's child plus every node reachable
            // through left and right links), the new id is added and the set is sorted with
            // CompareNames. The median becomes the parent's child and BuildTree relinks the rest:
            // for sorted [a, b, c, d, e], c is the child, b and e are its left and right, a hangs
            // left of b and d hangs left of e.
            List<int> deIdList = new List<int>();
			deIdList.Add(entries.Get(n).GetChild());
			deIdList.Add(m);
			CollectSiblings(entries.Get(n).GetChild(), deIdList);
			deIdList.Sort(CompareNames);
			entries.Get(n).SetChild(((int) deIdList[(-1 + deIdList.Count) / 2]));
			// Old left and right links are cleared first because BuildTree only sets a link where
			// a node has a subtree, so any link not reset would survive into the new tree.
			ResetSiblings(deIdList);
			BuildTree((-1 + deIdList.Count) / 2, 0, -1 + deIdList.Count, deIdList);
		}
		return true;
	}
	/// <summary>
	/// True when a direct child of parent is a Storage whose upper-cased name starts with the
	/// upper-cased name, so "Ab" matches an existing "ABC"; only one level is searched.
	/// </summary>
	public bool HasStorage(string name, string parent)
	{
        int n = -1;
        int i = 0;
        while (i < entries.GetCount())
        {
            if (entries.Get(i).GetName().ToUpper().StartsWith((parent.ToUpper()[0]).ToString()))
            {
                if (entries.Get(i).GetObjectType() == DirectoryObjectType.Storage || entries.Get(i).GetObjectType() == DirectoryObjectType.Root)
                {
                    n = i;
                    break;
                }
            }
            i++;
        }

		if (n == -1)
		{
			return false;
		}
		if (entries.Get(n).GetChild() == DirectoryEntry.NoStream)
		{
			return false;
		}
        List<int> list = new List<int>();
		list.Add(entries.Get(n).GetChild());
		CollectSiblings(entries.Get(n).GetChild(), list);
        {
            for (int j = 0; j < list.Count; j++)
            {
                if ((entries.Get(((int) list[j])).GetName().ToUpper().StartsWith(name.ToUpper())) && entries.Get(((int) list[j])).GetObjectType() == DirectoryObjectType.Storage)
                {
                    return true;
                }
            }
        }

		return false;
	}
	/// <summary>
	/// Unlinks the first matching storage from parent's sibling tree, rebuilds that tree from the
	/// remaining children, then deletes the storage and all its descendants from the list.
	/// </summary>
	public bool RemoveStorage(string name, string parent)
	{
        int n = -1;
        int i = 0;
        while (i < entries.GetCount())
        {
            if (entries.Get(i).GetName().ToUpper().StartsWith((parent.ToUpper()[0]).ToString()))
            {
                if (entries.Get(i).GetObjectType() == DirectoryObjectType.Storage || entries.Get(i).GetObjectType() == DirectoryObjectType.Root)
                {
                    n = i;
                    break;
                }
            }
            i++;
        }

		if (n == -1)
		{
			return false;
		}
		if (entries.Get(n).GetChild() == DirectoryEntry.NoStream)
		{
			return false;
		}

        int found = -1;
        List<int> deIdList = new List<int>();
		deIdList.Add(entries.Get(n).GetChild());
		CollectSiblings(entries.Get(n).GetChild(), deIdList);
		// After sorting, the match is the first in CompareNames order, and the remaining list is
		// already in the order BuildTree needs.
		deIdList.Sort(CompareNames);
        {
            for (int j = 0; j < deIdList.Count; j++)
            {
                if ((entries.Get(((int) deIdList[j])).GetName().ToUpper().StartsWith(name.ToUpper())) && entries.Get(((int) deIdList[j])).GetObjectType() == DirectoryObjectType.Storage)
                {
                    found = ((int)deIdList[j]);
                    deIdList.RemoveAt(j);
                    break;
                }
            }
        }

		if (found == -1)
		{
			return false;
		}
		// If it was the only child, the parent is left with no children.
		if (deIdList.Count == 0)
		{
			entries.Get(n).SetChild(DirectoryEntry.NoStream);
		}
		else
		{
			entries.Get(n).SetChild(((int) deIdList[(-1 + deIdList.Count) / 2]));
			ResetSiblings(deIdList);
			BuildTree((-1 + deIdList.Count) / 2, 0, -1 + deIdList.Count, deIdList);
		}
		// Deletion comes after the rebuild because ApplyRemovals shifts indices, which would leave
		// the ids in deIdList pointing at the wrong entries.
		ClearRemovals();
		MarkForRemoval(found);
		ApplyRemovals();
		return true;
	}
	public bool AddStream(string name, Stream data)
	{
		return AddStream(name, data, rootName);
	}
	public bool AddStream(string name, Stream data, string parent)
	{
        int n = -1;
        int i = 0;
        while (i < entries.GetCount())
        {
            if (entries.Get(i).GetName().ToUpper().StartsWith((parent.ToUpper()[0]).ToString()))
            {
                if (entries.Get(i).GetObjectType() == DirectoryObjectType.Storage || entries.Get(i).GetObjectType() == DirectoryObjectType.Root)
                {
                    n = i;
                    break;
                }
            }
            i++;
        }

		if (n == -1)
		{
			return false;
		}
		// An existing stream is not duplicated: its data is replaced and true is returned. The
		// replacement goes through GetEntry, which looks the name up across the whole directory
		// rather than only under parent.
		if (this.HasStream(name, parent))
		{
			this.GetEntry(name).SetData(data);
			return true;
		}
		DirectoryEntry d = new DirectoryEntry();
		d.SetName(name);
		d.SetObjectType(DirectoryObjectType.Stream);
		d.SetColor(NodeColor.Black);
		d.SetChild(DirectoryEntry.NoStream);
		d.SetCreated(System.DateTime.Now);
		d.SetModified(System.DateTime.Now);
		d.SetStartSector(0);
		d.SetSize(0);
		// Size and start sector stay 0 until AllocateStreams sets them from the data length during
		// Write.
		d.SetData(data);
		entries.Add(d);
		int m = entries.GetCount() - 1;
		if (entries.Get(n).GetChild() == DirectoryEntry.NoStream)
		{
			d.SetLeft(DirectoryEntry.NoStream);
			d.SetRight(DirectoryEntry.NoStream);
			entries.Get(n).SetChild(m);
		}
		else
		{
            // Links the new stream into the parent's sibling tree exactly as AddStorage does.
            List<int> deIdList = new List<int>();
			deIdList.Add(entries.Get(n).GetChild());
			deIdList.Add(m);
			CollectSiblings(entries.Get(n).GetChild(), deIdList);
			deIdList.Sort(CompareNames);
            entries.Get(n).SetChild(((int)deIdList[(-1 + deIdList.Count) / 2]));
			ResetSiblings(deIdList);
			BuildTree((-1 + deIdList.Count) / 2, 0, -1 + deIdList.Count, deIdList);
		}
		return true;
	}
	/// <summary>
	/// Searches only the direct children of parent. A request for the Workbook or Book name is
	/// satisfied by any child stream whose upper-cased name contains the upper-cased Book name;
	/// other names match by case-insensitive prefix.
	/// </summary>
	public bool HasStream(string name, string parent)
	{
        int n = -1;
        int i = 0;
        while (i < entries.GetCount())
        {
            if (entries.Get(i).GetName().ToUpper().StartsWith((parent.ToUpper()[0]).ToString()))
            {
                if (entries.Get(i).GetObjectType() == DirectoryObjectType.Storage || entries.Get(i).GetObjectType() == DirectoryObjectType.Root)
                {
                    n = i;
                    break;
                }
            }
            i++;
        }

		if (n == -1)
		{
			return false;
		}
		if (entries.Get(n).GetChild() == DirectoryEntry.NoStream)
		{
			return false;
		}
        List<int> list = new List<int>();
		list.Add(entries.Get(n).GetChild());
		CollectSiblings(entries.Get(n).GetChild(), list);
		for (int j = 0; j < list.Count; j++)
        {
            if ((name.ToUpper() == WorkbookStreamNames.Workbook.ToUpper()) || (name.ToUpper() == WorkbookStreamNames.Book.ToUpper()))
            {
                if (entries.Get(((int) list[j])).GetName().ToUpper().Contains(WorkbookStreamNames.Book.ToUpper()) && entries.Get(((int) list[j])).GetObjectType() == DirectoryObjectType.Stream)
                {
                    return true;
                }
            }
            if ((entries.Get(((int) list[j])).GetName().ToUpper().StartsWith(name.ToUpper())) && entries.Get(((int) list[j])).GetObjectType() == DirectoryObjectType.Stream)
            {
                return true;
            }
        }
		return false;
	}
	/// <summary>
	/// Follows the same unlink, rebuild and delete sequence as RemoveStorage, but for Stream
	/// entries; a Workbook or Book request first tries a Contains match on the Book name, then the
	/// prefix match. A stream has no children, so MarkForRemoval marks only its own id.
	/// </summary>
	public bool RemoveStream(string name, string parent)
	{
        int n = -1;
        int i = 0;
        while (i < entries.GetCount())
        {
            if (entries.Get(i).GetName().ToUpper().StartsWith((parent.ToUpper()[0]).ToString()))
            {
                if (entries.Get(i).GetObjectType() == DirectoryObjectType.Storage || entries.Get(i).GetObjectType() == DirectoryObjectType.Root)
                {
                    n = i;
                    break;
                }
            }
            i++;
        }
		if (n == -1)
		{
			return false;
		}
		if (entries.Get(n).GetChild() == DirectoryEntry.NoStream)
		{
			return false;
		}

        int found = -1;
        List<int> deIdList = new List<int>();
		deIdList.Add(entries.Get(n).GetChild());
		CollectSiblings(entries.Get(n).GetChild(), deIdList);
		deIdList.Sort(CompareNames);
        {
            for (int j = 0; j < deIdList.Count; j++)
            {
                if ((name.ToUpper() == WorkbookStreamNames.Workbook.ToUpper()) || (name.ToUpper() == WorkbookStreamNames.Book.ToUpper()))
                {
                    if (entries.Get(((int) deIdList[j])).GetName().ToUpper().Contains(WorkbookStreamNames.Book) && entries.Get(((int) deIdList[j])).GetObjectType() == DirectoryObjectType.Stream)
                    {
                        found = ((int) deIdList[j]);
                        deIdList.RemoveAt(j);
                        break;
                    }
                }
                if ((entries.Get(((int) deIdList[j])).GetName().ToUpper().StartsWith(name.ToUpper())) && entries.Get(((int) deIdList[j])).GetObjectType() == DirectoryObjectType.Stream)
                {
                    found = ((int) deIdList[j]);
                    deIdList.RemoveAt(j);
                    break;
                }
            }
        }

		if (found == -1)
		{
			return false;
		}
		if (deIdList.Count == 0)
		{
			entries.Get(n).SetChild(DirectoryEntry.NoStream);
		}
		else
		{
            entries.Get(n).SetChild(((int)deIdList[(-1 + deIdList.Count) / 2]));
			ResetSiblings(deIdList);
			BuildTree((-1 + deIdList.Count) / 2, 0, -1 + deIdList.Count, deIdList);
		}
		ClearRemovals();
		MarkForRemoval(found);
		ApplyRemovals();
		return true;
	}
	public Stream GetStream(string name)
	{
		// Looks under the current root.
		return GetStream(name, rootName);
	}
	/// <summary>
	/// Returns the in-memory data of the first matching direct child stream of parent, with the
	/// same name rules as HasStream, or null when the parent, its children or a match is missing.
	/// </summary>
	public Stream GetStream(string name, string parent)
	{
        int n = -1;
        int i = 0;
        while (i < entries.GetCount())
        {
            if (entries.Get(i).GetName().ToUpper().StartsWith((parent.ToUpper()[0]).ToString()))
            {
                if (entries.Get(i).GetObjectType() == DirectoryObjectType.Storage || entries.Get(i).GetObjectType() == DirectoryObjectType.Root)
                {
                    n = i;
                    break;
                }
            }
            i++;
        }

		if (n == -1)
		{
			return null;
		}
		if (entries.Get(n).GetChild() == DirectoryEntry.NoStream)
		{
			return null;
		}
        List<int> list = new List<int>();
		list.Add(entries.Get(n).GetChild());
		CollectSiblings(entries.Get(n).GetChild(), list);
        {
            for (int j = 0; j < list.Count; j++)
            {
                if ((name.ToUpper() == WorkbookStreamNames.Workbook.ToUpper()) || (name.ToUpper() == WorkbookStreamNames.Book.ToUpper()))
                {
                    if (entries.Get(((int) list[j])).GetName().ToUpper().Contains(WorkbookStreamNames.Book.ToUpper()) && entries.Get(((int) list[j])).GetObjectType() == DirectoryObjectType.Stream)
                    {
                        return entries.Get(((int) list[j])).GetData();
                    }
                }
                if ((entries.Get(((int) list[j])).GetName().ToUpper().StartsWith(name.ToUpper())) && entries.Get(((int) list[j])).GetObjectType() == DirectoryObjectType.Stream)
                {
                    return entries.Get(((int) list[j])).GetData();
                }
            }
        }

		return null;
	}
	/// <summary>
	/// Scans entries in list order and returns the name of the first one whose direct children
	/// include an entry whose upper-cased name starts with the upper-cased name, or null when none
	/// does.
	/// </summary>
	public string GetParentName(string name)
	{
		for (int i = 0; i < entries.GetCount(); i++)
		{
			if (entries.Get(i).GetChild() == DirectoryEntry.NoStream)
			{
				continue;
			}
            List<int> list = new List<int>();
			list.Add(entries.Get(i).GetChild());
			CollectSiblings(entries.Get(i).GetChild(), list);
			for (int j = 0; j < list.Count; j++)
            {
                if (entries.Get((int)list[j]).GetName().ToUpper().StartsWith(name.ToUpper()))
                {
                    return entries.Get(i).GetName();
                }
            }
		}
		return null;
	}
	/// <summary>
	/// Unlike the other lookups, the storage here is matched by full case-insensitive prefix, not
	/// by first character. Returns null when no such storage exists or it has no children,
	/// otherwise the names of its direct Stream children, which may be an empty array.
	/// </summary>
	public string[] GetStreamNames(string storage)
	{
        int n = -1;
        int i = 0;
        while (i < entries.GetCount())
        {
            if (entries.Get(i).GetName().ToUpper().StartsWith(storage.ToUpper()))
            {
                if (entries.Get(i).GetObjectType() == DirectoryObjectType.Storage || entries.Get(i).GetObjectType() == DirectoryObjectType.Root)
                {
                    n = i;
                    break;
                }
            }
            i++;
        }

		if (n == -1)
		{
			return null;
		}
		if (entries.Get(n).GetChild() == DirectoryEntry.NoStream)
		{
			return null;
		}
        List<int> deIdList = new List<int>();
        List<string> list = new List<string>();
		deIdList.Add(entries.Get(n).GetChild());
		CollectSiblings(entries.Get(n).GetChild(), deIdList);
        {
            // Names come out in CollectSiblings order, the child first and each left subtree
            // before its right subtree, not sorted.
            for (int j = 0; j < deIdList.Count; j++)
            {
                if (entries.Get(((int)deIdList[j])).GetObjectType() == DirectoryObjectType.Stream)
                {
                    list.Add(entries.Get(((int)deIdList[j])).GetName());
                }
            }
        }

		return list.ToArray();
	}
	/// <summary>
	/// Same lookup as GetStreamNames, returning the names of direct Storage children instead.
	/// </summary>
	public string[] GetStorageNames(string storage)
	{
        int n = -1;
        int i = 0;
        while (i < entries.GetCount())
        {
            if (entries.Get(i).GetName().ToUpper().StartsWith(storage.ToUpper()))
            {
                if (entries.Get(i).GetObjectType() == DirectoryObjectType.Storage || entries.Get(i).GetObjectType() == DirectoryObjectType.Root)
                {
                    n = i;
                    break;
                }
            }
            i++;
        }

		if (n == -1)
		{
			return null;
		}
		if (entries.Get(n).GetChild() == DirectoryEntry.NoStream)
		{
			return null;
		}
        List<int> deIdList = new List<int>();
        List<string> list = new List<string>();
		deIdList.Add(entries.Get(n).GetChild());
		CollectSiblings(entries.Get(n).GetChild(), deIdList);
        {
            for (int j = 0; j < deIdList.Count; j++)
            {
                if (entries.Get(((int) deIdList[j])).GetObjectType() == DirectoryObjectType.Storage)
                {
                    list.Add(entries.Get(((int)deIdList[j])).GetName());
                }
            }
        }
		return list.ToArray();
	}
	public DirectoryEntry GetEntry(string name)
	{
		// Searches the whole directory by name, regardless of parent.
		DirectoryEntry d = entries.FindByName(name);
		return d;
	}
	/// <summary>
	/// A replacement is appended at the end of the list, so its index changes; left, right and
	/// child links elsewhere are not updated here.
	/// </summary>
	public void SetEntry(DirectoryEntry entry)
	{
		if (entries.ContainsName(entry.GetName()))
		{
			entries.RemoveByName(entry.GetName());
		}
		entries.Add(entry);
	}
	/// <summary>
	/// Loads the header, allocation tables and directory in that order, each step needing the one
	/// before: the FAT needs the header's DIFAT data, and the directory and stream reads need the
	/// FAT. Any exception, such as a truncated stream, yields false with the instance partly
	/// filled. The reader is not disposed, so the caller's stream stays open.
	/// </summary>
	public bool Read(Stream stream)
	{
		BinaryReader reader = null;
		try
		{
            reader = new BinaryReader(stream, System.Text.Encoding.Unicode);
			if (!HasSignature(reader))
			{
				return false;
			}
			ReadHeader(reader);
			ReadAllocationTables(reader);
			ReadDirectory(reader);
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}
    /// <summary>
    /// PrepareLayout assigns every start sector and builds the tables that WriteFile then places. A
    /// failed layout check throws, and any exception is reported as false, possibly after part of
    /// the file was written.
    /// </summary>
    public bool Write(Stream stream)
    {
        BinaryWriter writer = null;
        try
        {
            writer = new BinaryWriter(stream, System.Text.Encoding.Unicode);
            PrepareLayout();
            WriteFile(writer);
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }
	public CompoundFile Copy()
	{
		// The header and the three allocation tables are cloned and the entry list copied; the
		// removal work list starts empty.
		CompoundFile copy = new CompoundFile(product);
		copy.fatSectors = fatSectors.Clone();
		copy.entries = entries.Copy();
		copy.fat = fat.Clone();
		copy.header = header.Clone();
		copy.miniFat = this.miniFat.Clone();
		copy.removedIds = new List<int>();
		return copy;
	}
	public static bool IsCompoundFile(string path)
	{
		// Opened read-only and closed again once the signature has been checked.
		using (FileStream file = File.Open(path, FileMode.Open, FileAccess.Read))
		{
			return IsCompoundFile((Stream)file);
		}
	}
	/// <summary>
	/// Compares the first eight bytes, read as a little-endian UInt64, with Signature, then rewinds
	/// to the start so the caller can read from the beginning. A stream shorter than eight bytes
	/// makes ReadUInt64 throw EndOfStreamException, and the stream must support seeking.
	/// </summary>
	public static bool IsCompoundFile(Stream stream)
	{
		BinaryReader reader = new BinaryReader(stream);
		ulong signature = reader.ReadUInt64();
		bool result = false;
		if (signature == Signature)
		{
			result = true;
		}
		reader.BaseStream.Seek(0, SeekOrigin.Begin);
		return result;
	}
	private bool HasSignature(BinaryReader reader)
	{
		// Seeks to the start first, so the result does not depend on the stream's current
		// position.
		reader.BaseStream.Seek(0, SeekOrigin.Begin);
		return reader.ReadUInt64() == Signature;
	}
	private void ReadHeader(BinaryReader reader)
	{
		reader.BaseStream.Seek(0, SeekOrigin.Begin);
		header.ReadFromStream(reader);
		// These sizes are static, so from here on every CompoundFile instance uses the values of
		// this header.
		SectorSize = header.SectorSize;
		MiniSectorSize = header.MiniSectorSize;
	}
	/// <summary>
	/// Builds fatSectors from the header's Difat array and then the DIFAT chain. Each DIFAT sector
	/// holds (SectorSize - 4) / 4 FAT sector ids followed by the next DIFAT sector number, 127 ids
	/// at 512 bytes. With 130 ids still needed it reads 127, takes the pointer in the last four
	/// bytes, then reads 3 from the next sector.
	/// </summary>
	private void ReadAllocationTables(BinaryReader reader)
	{
		fatSectors.AddRange((IEnumerable<int>)header.Difat);
		int remaining = header.FatSectorCount - (header.Difat).Length;
		int sector = header.FirstDifatSector;
		int perSector = (SectorSize - 4) / 4;
		while (remaining > 0)
		{
			SeekSector(sector, reader);
			fatSectors.Read(reader, System.Math.Min(perSector, remaining));
			remaining = remaining - (System.Math.Min(perSector, remaining));
			if (remaining <= 0)
			{
				continue;
			}
			sector = reader.ReadInt32();
		}
		// Every FAT sector is read in full, SectorSize / 4 entries (128 at 512 bytes).
		for (int index = 0; index < fatSectors.Count; index++)
		{
			SeekSector(fatSectors[index], reader);
			fat.Read(reader, SectorSize / 4);
		}
        // The mini FAT itself lives in regular sectors chained through the FAT from
        // FirstMiniFatSector.
        List <int> list = fat.GetChain(header.FirstMiniFatSector);
        foreach (int index in list)
        {
            SeekSector(index, reader);
            this.miniFat.Read(reader, SectorSize / 4);
        }
    }
    private void ReadDirectory(BinaryReader reader)
    {
        entries.Clear();
        int start = header.FirstDirectorySector;
        List<int> list = fat.GetChain(start);

        foreach (int index in list)
        {
            SeekSector(index, reader);
            // Each directory sector holds SectorSize / DirectoryEntrySize entries (4 at 512 and
            // 128), so padding entries are loaded too.
            entries.Read(reader, Convert.ToInt32((long)SectorSize / (long)DirectoryEntrySize));
        }

        // A root name equal to RootEntryName without its space, ignoring case, is renamed to
        // RootEntryName; after that only the first character of the root name is checked before
        // the file is accepted.
        if (entries.Get((int)0).GetName().ToUpper() == RootEntryName.Replace(" ", "").ToUpper())
        {
            entries.Get(0).SetName(RootEntryName);
        }
        if (!entries.Get(0).GetName().ToUpper().StartsWith(RootEntryName.ToUpper()[0].ToString()))
        {
            throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.InputStreamIsNotAValidCompoundFileStream"));
        }
        rootName = entries.Get(0).GetName();

        // Every stream's bytes are copied into memory here, so later reads through GetStream do
        // not touch the source stream.
        for (int index1 = 1; index1 < entries.GetCount(); index1++)
        {
            if (entries.Get(index1).GetObjectType() == DirectoryObjectType.Stream)
            {
                entries.Get(index1).SetData(ReadEntryStream(entries.Get(index1), reader));
            }
        }
    }

    private Stream ReadEntryStream(DirectoryEntry entry, BinaryReader reader)
	{
        if (entry == null) { return null; }
		// Streams smaller than the header's MiniStreamCutoff come from the mini stream; a size
		// equal to the cutoff is read from regular sectors.
		if (entry.GetSize() < header.MiniStreamCutoff)
		{
			return ReadMiniStream(entry.GetStartSector(), entry.GetSize(), reader);
		}
		return ReadStandardStream(entry.GetStartSector(), entry.GetSize(), reader);
	}
	/// <summary>
	/// Follows the FAT chain, groups consecutive sectors into runs so each run takes one seek and
	/// one read, and trims the last run to the stream size. Size 1300 in three consecutive 512-byte
	/// sectors gives one run of 1536 bytes; 1300 % 512 = 276, so 512 - 276 = 236 bytes are dropped,
	/// leaving 1300.
	/// </summary>
	private Stream ReadStandardStream(int start, int size, BinaryReader reader)
	{
        List<int> intList = fat.GetChain(start);
        List<SectorRun> runList = GetRuns(intList);
		MemoryStream memoryStream = null;
		try
		{
			memoryStream = new MemoryStream();
			for (int index = 0; index < runList.Count; index++)
			{
				SeekSector(runList[index].Start, reader);
				int length = Convert.ToInt32( SectorSize * runList[index].Count);
				if (index == runList.Count - 1 && size % SectorSize != 0)
				{
					length = length - (SectorSize - (size % SectorSize));
				}
				// The length is also clamped to the bytes left in the underlying stream, so a last
				// sector cut short by the end of the file still reads.
				length = System.Math.Min(length, Convert.ToInt32(reader.BaseStream.Length - reader.BaseStream.Position));
                memoryStream.Write(reader.ReadBytes(length), 0, length);
			}
			memoryStream.Seek(0, SeekOrigin.Begin);
			return memoryStream;
		}
		catch (Exception)
		{
			// On failure the partial buffer is closed and null is returned, leaving that entry
			// with no data.
			if (memoryStream != null)
			{
				memoryStream.Close();
			}
		}
		return null;
	}
	/// <summary>
	/// Reads one mini sector per mini FAT chain link, trimming only the last. Size 150 with 64-byte
	/// mini sectors reads 64, 64 and then 150 % 64 = 22 bytes.
	/// </summary>
	private Stream ReadMiniStream(int start, int size, BinaryReader reader)
	{
		MemoryStream memoryStream = null;
		try
		{
            List<int> intList = this.miniFat.GetChain(start);
			memoryStream = new MemoryStream();
			for (int index = 0; index < intList.Count; index++)
            {
                // Each mini sector needs its own seek because neighbouring mini sectors may lie in
                // different regular sectors of the root's chain.
                SeekMiniSector(Convert.ToInt32(intList[index]), reader);
				int length = MiniSectorSize;
				if (index == intList.Count - 1 && size % MiniSectorSize != 0)
				{
					length = size % MiniSectorSize;
				}
				memoryStream.Write(reader.ReadBytes(length), 0, length);
			}
			memoryStream.Seek(0, SeekOrigin.Begin);
			return memoryStream;
		}
		catch (Exception)
		{
			if (memoryStream != null)
			{
				memoryStream.Close();
			}
		}
		return null;
	}
    /// <summary>
    /// Groups a chain into runs of consecutive sector numbers. For [5, 6, 7, 10, 11], 5 starts a
    /// run and 6 and 7 extend it to (5, 3); 10 breaks it, so (5, 3) is stored, the count reset and
    /// i stepped back so 10 starts (10, 2), which the final Add stores. An empty chain yields one
    /// run with Count 0.
    /// </summary>
    private List<SectorRun> GetRuns(List<int> chain)
    {
        SectorRun run = new SectorRun(0, 0);
        List<SectorRun> runList = new List<SectorRun>();
        for (int i = 0; i < chain.Count; i++)
        {
            if (run.Count == 0)
            {
                run.Start = chain[i];
                run.Count = 1;
            }
            else
            {
                if (chain[i] == run.Count + run.Start)
                {
                    run.Count = run.Count + 1;
                }
                else
                {
                    // SectorRun is a struct, so Add stores a copy and resetting run afterwards
                    // leaves the stored run unchanged.
                    runList.Add(run);
                    run.Count = 0;
                    i--;
                }
            }
        }
        runList.Add(run);
        return runList;
    }
	/// <summary>
	/// Checks the root entry, pads the directory, discards the old tables and plans the whole file
	/// from the entries. The total is solved iteratively because FAT and DIFAT sectors need FAT
	/// entries themselves: 100 data and directory sectors need ceil(100 / 128) = 1 FAT sector,
	/// giving 101 when no DIFAT is needed; 101 still needs 1 FAT sector, so the loop stops.
	/// </summary>
	private void PrepareLayout()
	{
		DirectoryEntry d = entries.Get(0);
		if (!d.OwnsNoSectors())
		{
			throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.InvalidRootEntry"));
		}
		if (d.GetObjectType() != DirectoryObjectType.Root || d.GetLeft() != DirectoryEntry.NoStream || d.GetRight() != DirectoryEntry.NoStream)
		{
			throw new System.ArgumentException(ExceptionStrings.ResourceManager.GetString("PriraLio.InvalidRootEntryProperties"));
		}
		if (entries.GetCount() > 1 && d.GetChild() == DirectoryEntry.NoStream)
		{
			throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.InvalidChildIDOfRootEntry"));
		}
		// Padding comes before the counts so directorySectors covers whole sectors and the padding
		// entries are written along with the rest.
		PadDirectory();
		fatSectors = new AllocationTable();
		fat = new AllocationTable();
		miniFat = new AllocationTable();
		int directorySectors = (int) (System.Math.Ceiling((double) entries.GetCount() * (double) DirectoryEntrySize / (double) SectorSize));
		int dataSectors = CountStandardSectors() + directorySectors;
		// Mini sectors are packed SectorSize / MiniSectorSize to a regular sector (8 at 512 and
		// 64), so 20 mini sectors need ceil(20 / 8) = 3 sectors.
		int miniStreamSectors = (int) (System.Math.Ceiling((double) CountMiniSectors() / (double) (SectorSize / MiniSectorSize)));
		int total = dataSectors + miniStreamSectors;
		int fatEntriesPerSector = SectorSize / 4;
		int miniFatEntriesPerSector = SectorSize / 4;
		int difatEntriesPerSector = (SectorSize - 4) / 4;
		int fatSectorCount = (int) (System.Math.Ceiling((double) total / (double) fatEntriesPerSector));
		int difatSectorCount = (int) (System.Math.Ceiling((double) System.Math.Max(0, fatSectorCount - CompoundFileHeader.HEADER_DIFAT_COUNT) / (double) difatEntriesPerSector));
		// The mini FAT size depends only on the mini sector count, so it is computed once, outside
		// the loop.
		int miniFatSectorCount = (int) (System.Math.Ceiling((double) CountMiniSectors() / (double) miniFatEntriesPerSector));
		int newTotal = dataSectors + miniStreamSectors + fatSectorCount + difatSectorCount + miniFatSectorCount;
		while (newTotal != total)
		{
			total = newTotal;
			fatSectorCount = (int) System.Math.Ceiling((double) total / (double) fatEntriesPerSector);
			difatSectorCount = (int) System.Math.Ceiling((double) System.Math.Max(0, fatSectorCount - CompoundFileHeader.HEADER_DIFAT_COUNT) / (double) difatEntriesPerSector);
			newTotal = dataSectors + miniStreamSectors + fatSectorCount + difatSectorCount + miniFatSectorCount;
		}
		// Allocation order fixes the file layout: stream chains first, then the mini stream and
		// mini FAT, the directory, the FAT sectors and last the DIFAT sectors; each fat.Add result
		// is used as the first sector of the run it reserves.
		AllocateStreams();
		int miniFatStart = EndOfChain;
		if (miniStreamSectors > 0)
		{
			// The mini stream is stored as the root entry's chain and size, and SeekMiniSector
			// reads that start sector to locate every mini sector; without mini sectors the mini
			// FAT start stays EndOfChain.
			int miniStreamStart = fat.Add(miniStreamSectors, SectorRunKind.Chain);
			d.SetStartSector(miniStreamStart);
			d.SetSize(CountMiniSectors() * MiniSectorSize);
			miniFatStart = fat.Add(miniFatSectorCount, SectorRunKind.Chain);
		}
		int directoryStart = fat.Add(directorySectors, SectorRunKind.Chain);
		int fatStart = fat.Add(fatSectorCount, SectorRunKind.FatSectors);
		int difatStart = fat.Add(difatSectorCount, SectorRunKind.DifatSectors);
		// FAT sectors are listed as consecutive numbers from fatStart, as reserved by the single
		// fat.Add call above.
		for (int index = fatStart; index < fatStart + fatSectorCount; index++)
		{
			fatSectors.Add(index);
		}
		header = new CompoundFileHeader();
		header.FirstMiniFatSector = miniFatStart;
		header.MiniFatSectorCount = miniFatSectorCount;
		header.FirstDirectorySector = directoryStart;
		header.FatSectorCount = fatSectors.Count;
		header.DifatSectorCount = difatSectorCount;
		header.FirstDifatSector = (difatSectorCount > 0 ? difatStart : EndOfChain);
		// When a DIFAT chain is needed the header keeps only the first HEADER_DIFAT_COUNT FAT
		// sector numbers and WriteFile puts the rest into DIFAT sectors; otherwise the header gets
		// every FAT sector number.
		if (difatSectorCount > 0)
		{
			header.Difat = new int[CompoundFileHeader.HEADER_DIFAT_COUNT];
			for (int index = 0; index < header.Difat.Length; index++)
			{
				header.Difat[index] = fatSectors[index];
			}
		}
		else
		{
			header.Difat = fatSectors.GetValue();
		}
	}
	/// <summary>
	/// Adds Unallocated entries until the count fills whole directory sectors: with 4 entries per
	/// sector and 5 entries, 5 % 4 = 1, so 3 are added for 8, while a multiple of 4 adds none. The
	/// padding entries stay in the list after Write.
	/// </summary>
	private void PadDirectory()
	{
		int num = SectorSize / DirectoryEntrySize;
		if (entries.GetCount() % num != 0)
		{
			int missing = num - (entries.GetCount() % num);
			for (int index = 0; index < missing; index++)
			{
				DirectoryEntry d = entries.AddNew("");
				d.SetLeft(DirectoryEntry.NoStream);
				d.SetRight(DirectoryEntry.NoStream);
				d.SetChild(DirectoryEntry.NoStream);
				d.SetObjectType(DirectoryObjectType.Unallocated);
			}
		}
	}
	/// <summary>
	/// Sums each sector-owning entry's SectorCount; PrepareLayout adds the directory sectors to
	/// this.
	/// </summary>
	private int CountStandardSectors()
	{
		int num = 0;
		for (int index = 0; index < entries.GetCount(); index++)
		{
			DirectoryEntry d = entries.Get(index);
			if (!d.OwnsNoSectors())
			{
				num = num + d.SectorCount();
			}
		}
		return num;
	}
	/// <summary>
	/// Sums each sector-owning entry's MiniSectorCount, which sizes both the mini stream and the
	/// mini FAT.
	/// </summary>
	private int CountMiniSectors()
	{
		int num = 0;
		for (int index = 0; index < entries.GetCount(); index++)
		{
			DirectoryEntry d = entries.Get(index);
			if (!d.OwnsNoSectors())
			{
				num = num + d.MiniSectorCount();
			}
		}
		return num;
	}
	/// <summary>
	/// Gives each stream a start in the mini FAT or the FAT depending on IsInMiniStream, and
	/// records its current data length, cast to int, as its size.
	/// </summary>
	private void AllocateStreams()
	{
		for (int index = 0; index < entries.GetCount(); index++)
		{
			DirectoryEntry d = entries.Get(index);
			if (d.OwnsNoSectors())
			{
				continue;
			}
			if (d.GetObjectType() == DirectoryObjectType.Stream && d.IsInMiniStream())
			{
                int num = d.MiniSectorCount();
				d.SetStartSector(miniFat.Add(num, SectorRunKind.Chain));
                d.SetSize((int)d.GetData().Length);
            }
			else if (d.GetObjectType() == DirectoryObjectType.Stream)
			{
				int num = d.SectorCount();
				d.SetStartSector(fat.Add(num, SectorRunKind.Chain));
				d.SetSize((int)d.GetData().Length);
			}
		}
	}
	/// <summary>
	/// Explicit interface implementation, so it runs only through an IDisposable reference or a
	/// using statement; entry data streams are closed only when the product is SpreadWin.
	/// </summary>
	void System.IDisposable.Dispose()
	{
        bool flag = product != null && this.product.Product == SupportedProduct.SpreadWin;
        if (flag && entries != null && entries.GetCount() > 0)
        {
            foreach (DirectoryEntry current in entries)
            {
                flag = current.GetData() != null;
                if (flag)
                {
                    current.GetData().Close();
                }
            }
        }
    }
    /// <summary>
    /// Writes the header, then each stream's data at its sector or mini sector, then the directory,
    /// mini FAT, FAT and DIFAT. Each stream is written in one piece from its first sector, which
    /// relies on PrepareLayout giving every chain consecutive sectors.
    /// </summary>
    private void WriteFile(BinaryWriter writer)
    {
        header.WriteToStream(writer);
        bool flag = false;
        if (product != null)
        {
            flag = product.Product == SupportedProduct.SpreadWin;
        }

        int i = 0;
        while (i < entries.GetCount())
        {
            DirectoryEntry d = entries.Get(i);
            if (d.GetObjectType() == DirectoryObjectType.Stream)
            {
                // A stream still at EndOfChain has no position in the file and is skipped.
                if (d.GetStartSector() != EndOfChain)
                {
                    if (d.IsInMiniStream())
                    {
                        SeekMiniSector(d.GetStartSector(), writer);
                    }
                    else
                    {
                        SeekSector(d.GetStartSector(), writer);
                    }
                    // MemoryStream.WriteTo writes the whole buffer regardless of Position; other
                    // streams, and all data when the product is SpreadWin, go through
                    // SpreadMemoryStream.CopyStream.
                    if (flag || !(d.GetData() is MemoryStream))
                    {
                        SpreadMemoryStream.CopyStream(d.GetData(), writer.BaseStream);
                    }
                    else
                    {
                        ((MemoryStream)d.GetData()).WriteTo(writer.BaseStream);
                    }
                }
            }
            i++;
        }
        // Directory entries are written back to back from the first directory sector, which relies
        // on the directory chain being consecutive.
        SeekSector(header.FirstDirectorySector, writer);
        for (i = 0; i < entries.GetCount(); i++)
        {
            entries.Get(i).Write(writer);
        }
        if (header.FirstMiniFatSector != EndOfChain)
        {
            SeekSector(header.FirstMiniFatSector, writer);
            miniFat.Write(writer, 0, miniFat.Count);
        }
        int n = 0;
        // FAT sector k receives FAT entries from k * (SectorSize / 4) onward, 128 per sector at
        // 512 bytes.
        for (int index = 0; index < fatSectors.Count; index++)
        {
            SeekSector(fatSectors[index], writer);
            int perSector = SectorSize / 4;
            fat.Write(writer, n, perSector);
            n += perSector;
        }
        // Only FAT sector numbers beyond the header's HEADER_DIFAT_COUNT go to DIFAT sectors, 127
        // per sector at 512 bytes. Each sector ends with the number of the next DIFAT sector, one
        // higher because they were reserved together, or EndOfChain for the last.
        n = CompoundFileHeader.HEADER_DIFAT_COUNT;
        int startPosition = header.FirstDifatSector;
        while (n < header.FatSectorCount)
        {
            SeekSector(startPosition, writer);
            int perDifatSector = (SectorSize - 4) / 4;
            fatSectors.Write(writer, n, perDifatSector);
            n += perDifatSector;
            if (n < header.FatSectorCount)
            {
                startPosition++;
                writer.Write(startPosition);
            }
            else
            {
                writer.Write(EndOfChain);
            }
        }
        writer.Flush();
    }
    private void SeekSector(int sector, BinaryReader reader)
	{
		// Sector n begins CompoundFileHeader.SECTOR_SIZE + n * SectorSize bytes into the file,
		// after the header; the long arithmetic keeps large sector numbers from overflowing.
		long position = CompoundFileHeader.SECTOR_SIZE + (long)SectorSize * (long)sector;
		reader.BaseStream.Seek(position, SeekOrigin.Begin);
	}
	private void SeekSector(int sector, BinaryWriter writer)
	{
		long position = CompoundFileHeader.SECTOR_SIZE + (long)SectorSize * (long)sector;
		writer.BaseStream.Seek(position, SeekOrigin.Begin);
	}
	/// <summary>
	/// Maps a mini sector to a sector of the root's mini stream chain plus an offset. Mini sector
	/// 19 with 8 mini sectors per sector gives index 19 / 8 = 2, so it seeks to the third sector of
	/// the chain and then 19 % 8 * 64 = 192 bytes further. The chain is walked again on every call.
	/// </summary>
	private void SeekMiniSector(int miniSector, BinaryReader reader)
	{
		int num = SectorSize / MiniSectorSize;
		int index = (int) System.Math.Floor((float) miniSector / (float) num);
        List<int> list = fat.GetChain(entries.Get(0).GetStartSector());
		SeekSector(list[index], reader);
		long offset = (long) (miniSector % num * MiniSectorSize);
		reader.BaseStream.Seek(offset, SeekOrigin.Current);
	}
	/// <summary>
	/// Writer form of the same mapping; PrepareLayout must have set the root's start sector first.
	/// </summary>
	private void SeekMiniSector(int miniSector, BinaryWriter writer)
	{
		int num = SectorSize / MiniSectorSize;
		int index = (int) System.Math.Floor((float) miniSector / (float) num);
        List<int> list = fat.GetChain(entries.Get(0).GetStartSector());
        SeekSector(list[index], writer);
		long offset = (long) (miniSector % num * MiniSectorSize);
		writer.BaseStream.Seek(offset, SeekOrigin.Current);
	}
	/// <summary>
	/// Appends every id reachable from id through left and right links, depth first with left
	/// before right; id itself is not added, so callers add it first.
	/// </summary>
	private void CollectSiblings(int id, List<int> siblings)
	{
		if (entries.Get(id).GetLeft() != DirectoryEntry.NoStream)
		{
			siblings.Add(entries.Get(id).GetLeft());
            CollectSiblings(entries.Get(id).GetLeft(), siblings);
		}
		if (entries.Get(id).GetRight() != DirectoryEntry.NoStream)
		{
			siblings.Add(entries.Get(id).GetRight());
			CollectSiblings(entries.Get(id).GetRight(), siblings);
		}
	}
	// siblings in the order of MS-CFB 2.6.4: shorter names first, then by upper-case name
	private int CompareNames(int first, int second)
	{
		string x = entries.Get(first).GetName(), y = entries.Get(second).GetName();
		// "Book" sorts before "Workbook" by length alone; "abc" and "ABD" have equal length, so
		// they compare as "ABC" < "ABD".
		return x.Length != y.Length ? x.Length.CompareTo(y.Length) : string.CompareOrdinal(x.ToUpperInvariant(), y.ToUpperInvariant());
	}
	/// <summary>
	/// Links the sorted ids[low..high] into a balanced tree rooted at ids[middle], taking the
	/// midpoint of each half as the left and right child; a range of one element gets no links.
	/// With 2 ids, middle 0 gets no left and right = 0 + 1 + (1 - 0) / 2 = 1.
	/// </summary>
	private void BuildTree(int middle, int low, int high, List<int> ids)
	{
		if (low >= high)
		{
			return;
		}
		int num = (int) ids[middle];
		if (low != middle)
		{
			int left = low + (middle - low) / 2;
			entries.Get(num).SetLeft((int)ids[left]);
			BuildTree(left, low, middle - 1, ids);
		}
		if (middle != high)
		{
			int right = middle + 1 + (high - middle) / 2;
			entries.Get(num).SetRight((int)ids[right]);
			BuildTree(right, middle + 1, high, ids);
		}
	}
	/// <summary>
	/// Clears only sibling links; each entry's child link, and so its own subtree, is kept.
	/// </summary>
	private void ResetSiblings(List<int> ids)
	{
		for (int index = 0; index < ids.Count; index++)
		{
			entries.Get(((int) ids[index])).SetLeft(DirectoryEntry.NoStream);
			entries.Get(((int) ids[index])).SetRight(DirectoryEntry.NoStream);
		}
	}
	/// <summary>
	/// Marks a Storage or Root together with all its descendants, recursing through every child
	/// before adding its own id, so descendants are listed before their parent.
	/// </summary>
	private void MarkForRemoval(int id)
	{
		DirectoryEntry d = entries.Get(id);
		if (d.GetObjectType() == DirectoryObjectType.Root || d.GetObjectType() == DirectoryObjectType.Storage)
		{
			if (entries.Get(id).GetChild() != DirectoryEntry.NoStream)
			{
                List<int> deIdList = new List<int>();
				deIdList.Add(entries.Get(id).GetChild());
                CollectSiblings(entries.Get(id).GetChild(), deIdList);
                for (int index = 0; index < deIdList.Count; index++)
                {
					MarkForRemoval((int)deIdList[index]);
				}
			}
		}
		removedIds.Add(id);
	}
	private void ClearRemovals()
	{
		removedIds.Clear();
	}
	/// <summary>
	/// Removes each marked entry and shifts down every left, right and child link and every later
	/// pending id above the removed index. With marks [3, 5], removing 3 turns links to 5 into 4
	/// and the pending 5 into 4, so the second pass removes index 4. Links equal to the removed
	/// index are left as they are, so callers unlink the entry beforehand.
	/// </summary>
	private void ApplyRemovals()
	{
		for (int index = 0; index < removedIds.Count; index++)
		{
			int num = (int) removedIds[index];
			entries.RemoveEntry(num);
			for (int index1 = 0; index1 < entries.GetCount(); index1++)
			{
				if (entries.Get(index1).GetLeft() > num)
				{
					entries.Get(index1).SetLeft(entries.Get(index1).GetLeft() - 1);
				}
				if (entries.Get(index1).GetRight() > num)
				{
					entries.Get(index1).SetRight(entries.Get(index1).GetRight() - 1);
				}
				if (entries.Get(index1).GetChild() > num)
				{
					entries.Get(index1).SetChild(entries.Get(index1).GetChild() - 1);
				}
			}
			for (int j = index + 1; j < removedIds.Count; j++)
            {
                if ((int) removedIds[j] > num)
				{
                    removedIds[j] = (int) removedIds[j] - 1;
				}
			}
		}
		removedIds.Clear();
	}
	internal CompoundFileHeader GetHeader()
	{
		return header;
	}
	internal DirectoryEntryList GetEntries()
	{
		return entries;
	}
	internal AllocationTable GetFatSectors()
	{
		return fatSectors;
	}
	internal AllocationTable GetFat()
	{
		return fat;
	}
	internal AllocationTable GetMiniFat()
	{
		return miniFat;
	}
	internal string GetRootName()
	{
		return rootName;
	}

    /// <summary>
    /// Compared against the first eight bytes of a stream read as a little-endian UInt64.
    /// </summary>
    public static ulong Signature = 16220472316735377360ul;
    /// <summary>
    /// Static and writable; ReadHeader overwrites SectorSize and MiniSectorSize with the values of
    /// the last header read.
    /// </summary>
    public static int SectorSize = 512;
    public static int MiniSectorSize = 64;
    public static int DirectoryEntrySize = 128;
    public static int MaxRegularSector = -6;
    public static int DifatSector = -4;
    public static int FatSector = -3;
    /// <summary>
    /// Marks both the end of a chain and the lack of one, as for a fresh root or a file without a
    /// mini FAT.
    /// </summary>
    public static int EndOfChain = -2;
    public static int FreeSector = -1;
    /// <summary>
    /// Default root name; ReadDirectory also accepts it without its space.
    /// </summary>
    public static string RootEntryName = "Root Entry";
    public static int MiniStreamCutoff = 4096;

	/// <summary>
	/// A value type, so GetRuns can reuse one variable and store copies of it.
	/// </summary>
	private struct SectorRun
	{
		public int Start;
		public int Count;
		public SectorRun(int start, int count)
		{
			Start = start;  // 1st sector
			Count = count;  // occupied sector count
		}
	}
}
