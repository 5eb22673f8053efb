/*
 * Base tree node holding a parent link and a lazily created child list; its value getters forward
 * to the parent until an override answers. Subclasses supply the read, write and parse steps, wrap
 * records as leaf children with a(record), and find records by type with the two search helpers.
 */
using System;
using System.Collections.Generic;
using FarPoint.Excel;

internal abstract class n : a1
{
    private readonly a1 parent;
    private List<t> children; //Children records. Default for no children records is empty list, not null.
    protected int ecv = 0;

    public abstract void a(IExcelChartReader reader);
    public abstract void b(IExcelChartWriter writer);
    protected abstract int a(List<IBiff8Structure> records, int index);

    protected n(a1 parent, List<IBiff8Structure> records, int index)
    {
        this.parent = parent;
    }

    protected n(a1 parent)
    {
        this.parent = parent;
    }

    /// <summary>
    /// Never returns null, because the first call creates the list, so callers can add children
    /// directly.
    /// </summary>
    public List<t> f()
    {
        if (this.children == null)
        {
            this.children = new List<t>();
        }
        return children;
    }

    public virtual short s()
    {
        return this.d().a();
    }

    short t.a()
    {
        return s();
    }

    public virtual short t()
    {
        return this.d().b();
    }

    short t.b()
    {
        return t();
    }

    public virtual ChartSheetType r()
    {
        return this.d().c();
    }

    ChartSheetType t.c()
    {
        return r();
    }

    public virtual t d()
    {
        return parent;
    }

    public int e()
    {
        return ecv;
    }

    protected dd a(IBiff8Structure record)
    {
        return new dd(this, record);
    }

    /// <summary>
    /// Returns the index of the first record of the given type at or after start, or -1 if there is
    /// none; a start at or past Count also gives -1.
    /// </summary>
    protected int a(List<IBiff8Structure> records, int start, BiffRec type)
    {
        for (int index = start; index < records.Count; index++)
        {
            if (records[index].Type == type)
            {
                return index;
            }
        }
        return -1;
    }

    /// <summary>
    /// The caller must keep start + count within records.Count, because the loop indexes without a
    /// bounds check.
    /// </summary>
    protected bool a(List<IBiff8Structure> records, int start, int count, BiffRec type)
    {
        for (int index = start; index < start + count; index++)
        {
            if (records[index].Type == type)
            {
                return true;
            }
        }
        return false;
    }
}
