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
	public DirectoryEntry Get(int A_0)
	{
		return this[A_0];
	}
	public void RemoveEntry(int A_0)
	{
		RemoveAt(A_0);
	}
	public DirectoryEntry FindByName(string A_0)
	{
		return Find(delegate(DirectoryEntry d) { return string.Equals(d.GetName(), A_0, StringComparison.OrdinalIgnoreCase); });
	}
	public bool ContainsName(string A_0)
	{
		return FindByName(A_0) != null;
	}
	public DirectoryEntry AddNew(string A_0)
	{
		DirectoryEntry d = new DirectoryEntry();
		d.SetName(A_0);
		Add(d);
		return d;
	}
	public void RemoveByName(string A_0)
	{
		Remove(FindByName(A_0));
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
	public void Read(BinaryReader A_0, int A_1)
	{
		for (int i = 0; i < A_1; i++)
		{
			DirectoryEntry d = new DirectoryEntry();
			d.Read(A_0);
			Add(d);
		}
	}
}
