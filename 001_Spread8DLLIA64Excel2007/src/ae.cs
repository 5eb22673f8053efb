/*
 * Root node of a chart record tree that has no parent, so it keeps its own two shorts and sheet
 * type. Descendants reach these values by forwarding each query up through their parents. i()
 * turns the tree back into a flat record list.
 */
using System;
using System.Collections.Generic;
using FarPoint.Excel;

internal abstract class ae : n
{
    private short firstValue;
    private short secondValue;
    private ChartSheetType sheetType;

    protected ae(short firstValue, short secondValue, ChartSheetType sheetType, List<IBiff8Structure> records)
        : base(null, records, 0)
    {
        this.firstValue = firstValue;
        this.secondValue = secondValue;
        this.sheetType = sheetType;
    }

    protected ae(short firstValue, short secondValue, ChartSheetType sheetType, IExcelChartWriter writer)
        : base(null)
    {
        this.firstValue = firstValue;
        this.secondValue = secondValue;
        this.sheetType = sheetType;
    }

    /// <summary>
    /// The base getters read from the parent, but both constructors pass a null parent, so these
    /// overrides return the stored values instead.
    /// </summary>
    public override short s()
    {
        return firstValue;
    }

    public override short t()
    {
        return secondValue;
    }

    public override ChartSheetType r()
    {
        return sheetType;
    }

    public List<IBiff8Structure> i()
    {
        return a(this);
    }

    /// <summary>
    /// Depth-first in list order: children [x, node[y, z], w] yield records x, y, z, w. A child
    /// that is neither a1 nor bu stops the walk with InvalidCastException.
    /// </summary>
    protected List<IBiff8Structure> a(a1 node)
    {
        List<IBiff8Structure> result = new List<IBiff8Structure>();
        for (int index = 0; index < node.f().Count; index++)
        {
            if (node.f()[index] is a1)
            {
                a1 child = node.f()[index] as a1;
                result.AddRange(a(child));
            }
            else if (node.f()[index] is bu)
            {
                bu leaf = node.f()[index] as bu;
                result.Add(leaf.g());
            }
            else
            {
                throw new InvalidCastException();
            }
        }
        return result;
    }
}
