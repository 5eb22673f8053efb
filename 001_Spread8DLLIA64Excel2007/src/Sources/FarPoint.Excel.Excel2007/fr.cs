using System;
using System.Collections.Generic;
using System.IO;

// The directory entries of a compound file, in stream ID order.
internal class DirectoryEntryList : List<DirectoryEntry>
{
	public int c()
	{
		return Count;
	}
	public DirectoryEntry a(int A_0)
	{
		return this[A_0];
	}
	public void b(int A_0)
	{
		RemoveAt(A_0);
	}
	public DirectoryEntry b(string A_0)
	{
		return Find(delegate(DirectoryEntry d) { return string.Equals(d.GetName(), A_0, StringComparison.OrdinalIgnoreCase); });
	}
	public bool c(string A_0)
	{
		return b(A_0) != null;
	}
	public DirectoryEntry d(string A_0)
	{
		DirectoryEntry d = new DirectoryEntry();
		d.SetName(A_0);
		Add(d);
		return d;
	}
	public void e(string A_0)
	{
		Remove(b(A_0));
	}
	public DirectoryEntryList e()
	{
		DirectoryEntryList copy = new DirectoryEntryList();
		foreach (DirectoryEntry d in this)
		{
			copy.Add(d.Clone());
		}
		return copy;
	}
	public void a(BinaryReader A_0, int A_1)
	{
		for (int i = 0; i < A_1; i++)
		{
			DirectoryEntry d = new DirectoryEntry();
			d.Read(A_0);
			Add(d);
		}
	}
}
