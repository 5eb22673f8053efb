/*
 * Holds the state of a BIFF8 chart sheet and parses or builds its chart substream. aq keeps lookup
 * tables that a reader fills through its setters: fonts with parallel palette color indexes, a
 * palette table, an index-to-string map, a format-to-index map, a shape and a string. It answers
 * font, color and format lookups from these tables. When built from records, aq hands parsing to a
 * cc child, which walks the records in a fixed order, turning known ones into typed structures and
 * delegating record groups to sub-parsers. Reading runs each child's read step in list order,
 * while writing builds a fresh cc that appends records in output order and ends with EOF.
 */
using System;
using System.IO;
using System.Runtime;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using FarPoint.Excel;

namespace FarPoint.Excel
{

#region Classes

internal partial class aq : ae
{

#region 属性
    /// <summary>
    /// Font list read by both font lookups; entry i pairs with entry i of the color index list from
    /// f().
    /// </summary>
    public System.Collections.ArrayList e() => this.ecz;

    /// <summary>
    /// Color index list parallel to the font list; each entry is unboxed as a short before it is
    /// resolved through the palette.
    /// </summary>
    public System.Collections.ArrayList f() => this.eda;

    /// <summary>
    /// Palette table passed to Biff8Palette.GetColor to resolve the stored color indexes.
    /// </summary>
    public byte[,] h() => this.edb;

    /// <summary>
    /// Map read by a(short), keyed by boxed short indexes.
    /// </summary>
    public System.Collections.Hashtable d() => this.edc;

    /// <summary>
    /// Format string to index map read by b(string).
    /// </summary>
    public System.Collections.Generic.Dictionary<string, short> b() => this.edd;

    public FarPoint.Excel.ExcelShape c() => this.ede;

    public string g() => this.edf;

    /// <summary>
    /// Flag copied from the cc child during reading; when several cc children exist, the last one
    /// read wins.
    /// </summary>
    public bool a() => this.edg;

    /// <summary>
    /// Parses from record 0 only when records exist, and ecv receives the count the cc child
    /// consumed.
    /// </summary>
    public aq(short index, short ixfe, FarPoint.Excel.ChartSheetType ss,
      System.Collections.Generic.List<FarPoint.Excel.IBiff8Structure> brs) 
      : base(index, ixfe, ss, brs)
    {
        if(brs.Count > 0)
        {
            ecv = this.a(brs, 0);
        }
    }

    public aq(short index, short ixfe, FarPoint.Excel.ChartSheetType ss, 
      IExcelChartWriter ac) 
      : base(index, ixfe, ss, ac)
    {
    }

#endregion

#region 方法

    /// <summary>
    /// Font and color lists are set together because both lookups index them in parallel, so they
    /// need equal lengths or an index can throw ArgumentOutOfRangeException.
    /// </summary>
    public void a(System.Collections.ArrayList alfs,
      System.Collections.ArrayList asc, byte[,] swp)
    {
        ecz = alfs;
        eda = asc;
        edb = swp;

    }

    internal void a(System.Collections.Hashtable dxn)
    {
        edc = dxn;
    }

    internal void a(System.Collections.Generic.Dictionary<string,short> dct)
    {
        edd = dct;
    }

    internal void a(FarPoint.Excel.ExcelShape esp)
    {
        ede = esp;
    }

    internal void a(string sio)
    {
        edf = sio;
    }

    /// <summary>
    /// Returns null with an empty color when no fonts are loaded; otherwise converts the caller's
    /// index to a list position and returns that font plus its palette color.
    /// </summary>
    internal Font a(int index, out Color fc)
    {
        Font ff = null;
        fc = Color.Empty;
        if (ecz == null || ecz.Count == 0)
            return null;
        // Indexes above 4 shift down by one, so 6 reads entry 5 and 5 reads entry 4, while 0 to 4
        // read themselves; a negative index takes the fallback to entry 0 below.
        int sIndex = 0;
        // Excel 2003 uses 0~4 index as special index, we need convert the index
        if (index > 4)
            sIndex = index - 1;
        else
            sIndex = index;
        if (sIndex >= 0)
        {
            ff = (Font)ecz[sIndex];
            // The boxed entry must be an Int16, since unboxing straight to short throws
            // InvalidCastException for any other boxed type.
            fc = Biff8Palette.GetColor(
                (int)(System.Int16)eda[sIndex],
                (byte)255, this.edb);
        }
        else
        {
            ff = (Font)ecz[0];
            fc = Biff8Palette.GetColor(
                (int)(System.Int16)eda[0],
                (byte)255, this.edb);
        }
        return ff;
    }

    /// <summary>
    /// Reverse of the font lookup: returns the first position whose font and stored color both
    /// match, or -1 for a null font, no fonts or no match.
    /// </summary>
    internal int a(Font ggt, Color asm)
    {
        if (ggt == null)
            return -1;
        for (int i = 0; ecz != null && i < ecz.Count; ++i)
        {
            Font de = (Font)ecz[i];
            if (de != null && ggt != null && de.Equals(ggt))
            {
                if (asm.Equals(eda[i]))
                {
                    // Positions below 4 return unchanged; from 4 up one is added, so entry 4
                    // reports 5 and entry 7 reports 8.
                    if (i < 4)
                        return i;
                    return i + 1; // Excel start with 5
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Hashtable gives null for a missing key, and a boxed short key does not match a boxed int of
    /// equal value, so the map's keys must be shorts.
    /// </summary>
    internal string a(short index)
    {
        if (edc == null || edc.Count == 0)
            return null;

        return (string)this.edc[index];
    }

    /// <summary>
    /// Returns -1 only when the map is null or empty; a format absent from a non-empty map makes
    /// the Dictionary indexer throw KeyNotFoundException.
    /// </summary>
    internal int b(string fmat)
    {
        if (edd == null || edd.Count == 0)
            return -1;

        return this.edd[fmat];
    }

    protected override int a(List<IBiff8Structure> brs, int cRecCur)
    {
        // The cc parses from cRecCur in its constructor and is kept as a child so the read pass
        // can visit it; its e() is the record count consumed.
        cc ai = new cc(this, brs, cRecCur);
        ((n)this).f().Add(ai);
        return ((n)ai).e();
    }

    public override void b(IExcelChartReader ack)
    {
        // Only cc children are read here; other child kinds in the list are ignored.
        foreach (t item in ((n)this).f())
        {
            if (item is cc)
            {
                cc ai = item as cc;
                ((n)ai).a(ack);
                edg = ai.a();
            }
        }
    }

    public override void a(IExcelChartWriter ac)
    {
        // Writing always adds a new cc, which fills its own record children from the writer.
        cc ai = new cc(this);
        ((n)ai).b(ac);
        ((n)this).f().Add(ai);
    }

#endregion
}


/// <summary>
/// 图表的BIFF记录
/// </summary>
internal partial class cc : n
{
#region 属性

    /// <summary>
    /// Numeric series data captured from the am group on parse and handed back to am on write,
    /// paired with the setter below.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>> f() => this.edh;

    public void b(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>> dg) => this.edh = dg;

    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>> b() => this.edi;

    public void c(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>> dg) => this.edi = dg;

    /// <summary>
    /// String-valued counterpart of the numeric dictionaries, also exchanged with am.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> e() => this.edj;

    public void a(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> dg) => this.edj = dg;

    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>> d() => this.edk;

    public void a(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>> dg) => this.edk = dg;

    /// <summary>
    /// Delegates to the owning chart sheet, so the parent passed to the constructor must be an aq
    /// or this cast throws InvalidCastException.
    /// </summary>
    public FarPoint.Excel.ExcelShape c() => ((aq)((n)this).d()).c();

    public string g() => ((aq)((n)this).d()).g();

    /// <summary>
    /// Flag set from the d1 child during the read pass.
    /// </summary>
    public bool a() => this.edl;

    /// <summary>
    /// Parses immediately, and ecv stores the number of records consumed.
    /// </summary>
    public cc(a1 dn, System.Collections.Generic.List<FarPoint.Excel.IBiff8Structure>
      brs, int cRecCur) : base(dn, brs, cRecCur)
    {
        ecv = this.a(brs, cRecCur);
    }

    public cc(a1 dn) : base(dn)
    {

    }

#endregion

#region 方法

    /// <summary>
    /// Walks records from cRecCur in a fixed order. Optional records are skipped, some become typed
    /// structures wrapped by base.a, and groups are probed with sub-parsers that are kept only when
    /// they consume records. Returns the total consumed.
    /// </summary>
    protected override int a(List<IBiff8Structure> brs, int cRecCur)
    {
        int iCount = 0;
        BinaryReader sCompObj = null;

        // Every probed record must be an UndefinedBiff8Structure, and all but the final step index
        // brs without a bounds check, so more records must follow.
        UndefinedBiff8Structure Current = (UndefinedBiff8Structure)brs[cRecCur];
        // Skipped without being stored; only the index advances.
        if (Current.Type == BiffRec.CHARTFRTINFO)
        {
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        // WindowProtect maybe exist in Excel 2013
        if (Current.Type == BiffRec.WINDOWPROTECT)
        {
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        // Kept as a typed child because the read pass takes the sheet tab color from it.
        if (Current.Type == BiffRec.SHEETEXT)
        {
            sCompObj = new BinaryReader(new MemoryStream(Current.Bytes));
            SheetExt b6 = new SheetExt();
            b6.Read(sCompObj);
            ((n)this).f().Add(base.a(b6));
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.WEBPUB)
        {
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        // Any number of consecutive HFPICTURE records are skipped.
        while (Current.Type == BiffRec.HFPICTURE)
        {
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        //PAGESETUP
        cp pageSetup = new cp(this, brs, cRecCur + iCount);
        // Each sub-parser is built at the current position; a zero count means its group is absent
        // and nothing is added or advanced.
        if (pageSetup.e() > 0)
        {
            iCount += pageSetup.e();
            ((n)this).f().Add(pageSetup);
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.PRINTSIZE)
        {
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.HEADERFOOTER)
        {
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        //CHARTFORMAT
        bz an = new bz(this, brs, cRecCur + iCount);
        if (an.e() > 0)
        {
            iCount += an.e();
            ((n)this).f().Add(an);
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        // FBI records may repeat, and each one becomes its own child.
        while (Current.Type == BiffRec.FBI)
        {
            FBI bd = new FBI();
            sCompObj = new BinaryReader(new MemoryStream(Current.Bytes));
            bd.Read(sCompObj);
            ((n)this).f().Add(base.a(bd));
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        while (Current.Type == BiffRec.FBI2)
        {
            FBI2 be = new FBI2();
            sCompObj = new BinaryReader(new MemoryStream(Current.Bytes));
            be.Read(sCompObj);
            ((n)this).f().Add(base.a(be));
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.CLRTCLIENT)
        {
            ClrtClinet bf = new ClrtClinet();
            sCompObj = new BinaryReader(new MemoryStream(Current.Bytes));
            bf.Read(sCompObj);
            ((n)this).f().Add(base.a(bf));
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        // Another optional group probe, following the same zero-count rule as the page setup.
        b2 ao = new b2(this, brs, cRecCur + iCount);
        if (ao.e() > 0)
        {
            iCount += ao.e();
            ((n)this).f().Add(ao);
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.PALETTE)
        {
            Paletee bh = new Paletee();
            sCompObj = new BinaryReader(new MemoryStream(Current.Bytes));
            bh.Read(sCompObj);
            ((n)this).f().Add(base.a(bh));
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.SXVIEWLINK)
        {
            SXViewLink bi = new SXViewLink();
            sCompObj = new BinaryReader(new MemoryStream(Current.Bytes));
            bi.Read(sCompObj);
            ((n)this).f().Add(base.a(bi));
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.PIVOTCHARTBITS)
        {
            PivotChartBits bj = new PivotChartBits();
            sCompObj = new BinaryReader(new MemoryStream(Current.Bytes));
            bj.Read(sCompObj);
            ((n)this).f().Add(base.a(bj));
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.SBASEREF)
        {
            SBaseRef ff = new SBaseRef();
            sCompObj = new BinaryReader(new MemoryStream(Current.Bytes));
            ff.Read(sCompObj);
            ((n)this).f().Add(base.a(ff));
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.MSODRAWINGGROUP)
        {
            // Unlike the other typed records, this one is sized from the raw record before
            // reading.
            MsoDrawingGroup bk = new MsoDrawingGroup(Current.Size);
            sCompObj = new BinaryReader(new MemoryStream(Current.Bytes));
            bk.Read(sCompObj);
            ((n)this).f().Add(base.a(bk));
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        // Probe for the group that must precede the optional UNITS record.
        cs aa = new cs(this, brs, cRecCur + iCount);
        if (aa.e() > 0)
        {
            iCount += aa.e();
            ((n)this).f().Add(aa);
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        if (Current.Type == BiffRec.UNITS)
        {
            iCount++;
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        // The d1 group is later read to set this chart's flag.
        d1 al = new d1(this, brs, cRecCur + iCount);
        if (((n)al).e() > 0)
        {
            iCount += ((n)al).e();
            ((n)this).f().Add(al);
            Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
        }

        // Last probe and the only step that checks bounds before advancing, so the list may end
        // right after this group.
        am ab = new am(this, brs, cRecCur + iCount);
        if (ab.e() > 0)
        {
            iCount += ab.e();
            ((n)this).f().Add(ab);
            if (cRecCur + iCount < brs.Count)
                Current = (UndefinedBiff8Structure)brs[cRecCur + iCount];
            // The four dictionaries change only when the am group is present; otherwise earlier
            // values stay.
            edh = ab.d();
            edi = ab.a();
            edj = ab.c();
            edk = ab.b();
        }

        // Closes only the reader from the most recently parsed typed record, if any was created.
        if (sCompObj != null)
        {
            sCompObj.Close();
        }

        // For example, SHEETEXT followed by a 5-record d1 group, with every other probe consuming
        // none, returns 6.
        return iCount;
    }

    public override void b(IExcelChartReader ack)
    {
        // Raw structures are handled by record type, and sub-parser children are read by
        // delegation.
        foreach (t item in ((n)this).f())
        {
            if (item is bu)
            {
                bu bt = item as bu;
                // Palette, SXVIEWLINK, PIVOTCHARTBITS, SBASEREF, CLRTCLIENT, FBI and FBI2 need no
                // action during reading.
                IBiff8Structure ibs = bt.g();
                switch (ibs.Type)
                {
                    case BiffRec.PALETTE:
                        {
                            break;
                        }
                    case BiffRec.MSODRAWING:
                        {
                            FarPoint.Excel.MsoDrawing fam = ibs as FarPoint.Excel.MsoDrawing;
                            System.Collections.Generic.List<byte> blCont = new System.Collections.Generic.List<byte>();
                            int iLen = 0;
                            // With no child bytes, iLen stays 0 and the count check below fails (0
                            // < 8), so nothing is parsed.
                            if(fam.rgChildRec != null && fam.rgChildRec.Length > 0)
                            {
                                blCont.AddRange(fam.rgChildRec);
                                // The OfficeArt record header is 8 bytes, and its length field
                                // sits at offset 4, so rgChildRec needs at least 8 bytes here.
                                iLen = BitConverter.ToInt32(fam.rgChildRec, 4);
                            }
                            // The container is parsed only when the buffer holds the whole header
                            // plus its declared length.
                            if(blCont.Count >= iLen + 8)
                            {
                                FarPoint.Excel.OfficeArtDgContainer rgChildRec = new FarPoint.Excel.OfficeArtDgContainer();
                                MemoryStream ms = new MemoryStream(blCont.ToArray());
                                BinaryReader br = new BinaryReader(ms);
                                rgChildRec.Read(br);
                                br.Close();
                                ms.Close();
                                ms.Dispose();
                            }
                            break;
                        }
                    case BiffRec.SXVIEWLINK:
                        {
                            break;
                        }
                    case BiffRec.PIVOTCHARTBITS:
                        {
                            break;
                        }
                    case BiffRec.SBASEREF:
                        {
                            break;
                        }
                    case BiffRec.SHEETEXT:
                        {
                            SheetExt ft = ibs as SheetExt;
                            // Applies the stored tab color to this sheet through the reader.
                            ack.BiffRead.ExcelSetSheetTabColor(this.s(), ft.TabColor);
                            break;
                        }
                    case BiffRec.CLRTCLIENT:
                        {
                            break;
                        }
                    case BiffRec.FBI:
                        {
                            break;
                        }
                    case BiffRec.FBI2:
                        {
                            break;
                        }
                }
            }
            else if (item is a1)
            {
                // Each kind of sub-parser reads its own children in list order.
                if (item is cp)
                {
                    cp brs = item as cp;
                    ((n)brs).a(ack);
                }
                else if (item is bz)
                {
                    bz bo = item as bz;
                    bo.a(ack);
                }
                else if (item is b2)
                {
                    b2 bp = item as b2;
                    bp.a(ack);
                }
                else if (item is cs)
                {
                    cs at = item as cs;
                    at.a(ack);
                }
                else if (item is d1)
                {
                    d1 bq = item as d1;
                    ((n)bq).a(ack);
                    // Taken from the d1 group, so it is only meaningful after the read pass
                    // reaches that child.
                    edl = bq.w();
                }
            }
        }
    }

    public override void a(IExcelChartWriter ac)
    {
        // All four dictionaries are replaced with empty ones before writing, so values set earlier
        // through the setters are not passed to am.
        edh = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>>();
        edj = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();
        edk = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>>();
        edi = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>>();

        // Only chart-sheet types get a SheetExt, and only when the writer reports a non-empty tab
        // color.
        if (this
            .r() == ChartSheetType.ChartSheet)
        {
            Color ap;
            if (ac.BiffWrite.ExcelGetSheetTabColor(this.s(), out ap))
            {
                if (!ap.IsEmpty)
                {
                    SheetExt ce = new SheetExt();
                    // Fixed field value for the written SheetExt record.
                    ce.cb = 0x14;
                    ce.TabColor = ap;
                    ((n)this).f().Add(base.a(ce));
                }
            }
        }

        // Write page setup
        cp cd = new cp(this);
        // Page setup is written before PrintSize and Units, the same relative order the parse
        // method expects.
        cd.b(ac);
        ((n)this).f().Add(cd);

        // Write print setting
        PrintSize ch = new PrintSize();
        // Always written with this fixed print size value.
        ch.printSize = 3;
        ((n)this).f().Add(base.a(ch));

        // Protect and Units records are added with default content.
        Protect ci = new Protect();
        ((n)this).f().Add(base.a(ci));

        Units cj = new Units();
        ((n)this).f().Add(base.a(cj));

        // The d1 group fills its own children from the writer before being appended.
        d1 af = new d1(this);
        ((n)af).b(ac);
        ((n)this).f().Add(af);

        // am receives the empty dictionaries created above, and EOF is appended after it as the
        // last child.
        am ar = new am(this);
        ar.b(edj);
        ar.d(edk);
        ar.e(edh);
        ar.f(edi);
        ((n)ar).b(ac);
        ((n)this).f().Add(ar);

        ((n)this).f().Add(base.a(new EOF()));
    }

#endregion
}

#endregion

}
