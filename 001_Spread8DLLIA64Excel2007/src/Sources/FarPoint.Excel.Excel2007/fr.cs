using System;
using System.Collections.Generic;
using System.IO;

// The directory entries of a compound file, in stream ID order.
internal class fr : List<de>
{
	public int c()
	{
		return Count;
	}
	public de a(int A_0)
	{
		return this[A_0];
	}
	public void b(int A_0)
	{
		RemoveAt(A_0);
	}
	public de b(string A_0)
	{
		return Find(delegate(de d) { return string.Equals(d.m(), A_0, StringComparison.OrdinalIgnoreCase); });
	}
	public bool c(string A_0)
	{
		return b(A_0) != null;
	}
	public de d(string A_0)
	{
		de d = new de();
		d.a(A_0);
		Add(d);
		return d;
	}
	public void e(string A_0)
	{
		Remove(b(A_0));
	}
	public fr e()
	{
		fr copy = new fr();
		foreach (de d in this)
		{
			copy.Add(d.Clone());
		}
		return copy;
	}
	public void a(BinaryReader A_0, int A_1)
	{
		for (int i = 0; i < A_1; i++)
		{
			de d = new de();
			d.a(A_0);
			Add(d);
		}
	}
}
