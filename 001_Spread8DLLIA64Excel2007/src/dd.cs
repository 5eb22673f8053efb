/*
 * Leaf that wraps one record: g() returns it, and every value getter forwards to the parent given
 * at construction.
 */
using FarPoint.Excel;

internal class dd : bu
{
    a1 parent;
    IBiff8Structure record;

    public dd(a1 parent, IBiff8Structure record)
    {
        this.parent = parent;
        this.record = record;
    }

    public IBiff8Structure g() { return record; }

    public short e() { return d().a(); }

    short t.a() { return e(); }

    public short SecondValue() { return d().b(); }

    short t.b() { return SecondValue(); }

    public ChartSheetType c() { return d().c(); }

    public t d() { return parent; }
}
