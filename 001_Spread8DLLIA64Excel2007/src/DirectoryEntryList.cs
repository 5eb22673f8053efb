using System;
using System.Collections.Generic;
using System.IO;

// The directory entries of a compound file, in stream ID order.
internal class DirectoryEntryList : List<DirectoryEntry>
{
	public int GetCount()
	{
		return Count;
	}
	public DirectoryEntry Get(int index)
	{
		return this[index];
	}
	public void RemoveEntry(int index)
	{
		RemoveAt(index);
	}
	public DirectoryEntry FindByName(string name)
	{
		return Find(delegate(DirectoryEntry d) { return string.Equals(d.GetName(), name, StringComparison.OrdinalIgnoreCase); });
	}
	public bool ContainsName(string name)
	{
		return FindByName(name) != null;
	}
	public DirectoryEntry AddNew(string name)
	{
		DirectoryEntry d = new DirectoryEntry();
		d.SetName(name);
		Add(d);
		return d;
	}
	public void RemoveByName(string name)
	{
		Remove(FindByName(name));
	}
	public DirectoryEntryList Copy()
	{
		DirectoryEntryList copy = new DirectoryEntryList();
		foreach (DirectoryEntry d in this)
		{
			copy.Add(d.Clone());
		}
		return copy;
	}
	public void Read(BinaryReader reader, int count)
	{
		for (int i = 0; i < count; i++)
		{
			DirectoryEntry d = new DirectoryEntry();
			d.Read(reader);
			Add(d);
		}
	}
}
