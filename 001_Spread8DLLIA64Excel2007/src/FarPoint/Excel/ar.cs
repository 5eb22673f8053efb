/*
 * Parses and writes the text block of a chart element. On the read side, the parse loop turns each
 * raw record, up to the first END at this level, into a typed child; it hands CRTMLFRT,
 * text-stream, BRAI and FRAME runs to nested block objects that report how many records they
 * consumed. b(reader) then walks the children and copies their values into a ChartTextInfo, and
 * ReadLayout fills in layout, rotation and label flags. On the write side, a(writer, series)
 * builds the records back from textInfo and the two flags. textInfo is the state both directions
 * share.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace FarPoint.Excel

{
    class ar : n
    {
        /// <summary>
        /// Set through a(bool). Together with hasFixedPosition it lets a(writer, series) write the
        /// block even when there is no text string, and it marks the BRAI block in WriteBrai.
        /// </summary>
        private bool isDefaultText;
        /// <summary>
        /// Set through b(bool). Besides forcing the write, it switches WriteText to fixed x/y
        /// offsets with dlp 0 and marks the BRAI block.
        /// </summary>
        private bool hasFixedPosition;
        /// <summary>
        /// Shared state: b(reader) fills it when reading, and every Write method reads it, so it
        /// must be set through a(ChartTextInfo) before writing.
        /// </summary>
        private ChartTextInfo textInfo;

        public void a(bool value)
        {
            isDefaultText = value;
        }
        public void b(bool value)
        {
            hasFixedPosition = value;
        }
        public ChartTextInfo f()
        {
            return textInfo;
        }
        public void a(ChartTextInfo value)
        {
            textInfo = value;
        }
        public ar(a1 parent, List<IBiff8Structure> records, int start) : base(parent, records, start)
        {
            // Stores the number of records this block consumed, including the closing END.
            ecv = a(records, start);
        }
        public ar(a1 parent) : base(parent)
        {
        }
        /// <summary>
        /// Walks records from start until an END record, dispatching on type; count is the offset
        /// of the current record from start. Record types not listed are stepped over without
        /// adding a child. For example, TEXT, BEGIN, POS, FONTX, END returns 5.
        /// </summary>
        protected override int a(List<IBiff8Structure> records, int start)
        {
            int count = 0;
            if (start >= records.Count) {
                return count;
            }

            BinaryReader reader = null;
            UndefinedBiff8Structure record = (UndefinedBiff8Structure)records[start + count];
            while (record.Type != FarPoint.Excel.BiffRec.END) {
                switch (record.Type) {
                    case FarPoint.Excel.BiffRec.DATALABEXTCONTENTS:
                        DataLabExtContents labelContents = new DataLabExtContents();
                        reader = new BinaryReader(new MemoryStream(record.Bytes));
                        labelContents.Read(reader);
                        base.f().Add(base.a(labelContents));
                        break;
                    case FarPoint.Excel.BiffRec.CRTLAYOUT12:
                        CrtLayout12 layout = new CrtLayout12();
                        reader = new BinaryReader(new MemoryStream(record.Bytes));
                        layout.Read(reader);
                        base.f().Add(base.a(layout));
                        break;
                    case FarPoint.Excel.BiffRec.CRTMLFRT:
                        // The nested block consumes its CRTMLFRT run, and count moves past it. The
                        // count-- offsets the count++ at the loop bottom, so the next pass lands
                        // on the first record after the run: count 3 plus 3 consumed gives 6, then
                        // 5, then 6 again.
                        aj crtMlFrtBlock = new aj(this, records, start + count);
                        if (crtMlFrtBlock.e() > 0) {
                            count = count + crtMlFrtBlock.e();
                            base.f().Add(crtMlFrtBlock);
                        }
                        count--;
                        break;
                    case FarPoint.Excel.BiffRec.TEXTPROPSSTREAM:
                    case FarPoint.Excel.BiffRec.RICHTEXTSTREAM:
                        // Either stream type starts the run that cb parses on its own, with the
                        // same count adjustment as above.
                        cb textStreamBlock = new cb(this, records, start + count);
                        if (textStreamBlock.e() > 0) {
                            count = count + textStreamBlock.e();
                            base.f().Add(textStreamBlock);
                        }
                        count--;
                        break;
                    case FarPoint.Excel.BiffRec.TEXT:
                        Text text = new Text();
                        reader = new BinaryReader(new MemoryStream(record.Bytes));
                        text.Read(reader);
                        base.f().Add(base.a(text));
                        break;
                    case FarPoint.Excel.BiffRec.FONTX:
                        FontX fontX = new FontX();
                        reader = new BinaryReader(new MemoryStream(record.Bytes));
                        fontX.Read(reader);
                        base.f().Add(base.a(fontX));
                        break;
                    case FarPoint.Excel.BiffRec.OBJECTLINK:
                        ObjectLink objectLink = new ObjectLink();
                        reader = new BinaryReader(new MemoryStream(record.Bytes));
                        objectLink.Read(reader);
                        base.f().Add(base.a(objectLink));
                        break;
                    case FarPoint.Excel.BiffRec.BEGIN:
                        Begin begin = new Begin();
                        reader = new BinaryReader(new MemoryStream(record.Bytes));
                        begin.Read(reader);
                        base.f().Add(base.a(begin));
                        break;
                    case FarPoint.Excel.BiffRec.POS:
                        Pos pos = new Pos();
                        reader = new BinaryReader(new MemoryStream(record.Bytes));
                        pos.Read(reader);
                        base.f().Add(base.a(pos));
                        break;
                    case FarPoint.Excel.BiffRec.ALRUNS:
                        AlRuns runs = new AlRuns();
                        reader = new BinaryReader(new MemoryStream(record.Bytes));
                        runs.Read(reader);
                        base.f().Add(base.a(runs));
                        break;
                    case FarPoint.Excel.BiffRec.BRAI:
                        // BRAI and FRAME are parsed as nested blocks, and their consumed counts
                        // move this loop past their records.
                        bd brai = new bd(this, records, start + count);
                        if (((n)brai).e() > 0) {
                            count = count + ((n)brai).e();
                            base.f().Add(brai);
                        }
                        count--;
                        break;
                    case FarPoint.Excel.BiffRec.FRAME:
                        a9 frame = new a9(this, records, start + count);
                        if (((n)frame).e() > 0) {
                            count = count + ((n)frame).e();
                            base.f().Add(frame);
                        }
                        count--;
                        break;
                    default:
                        break;
                }
                count++;
                record = (UndefinedBiff8Structure)records[start + count];
            }

            // The loop only exits on END, so this step closes the block by adding END as a child
            // and counting it.
            if (record.Type == FarPoint.Excel.BiffRec.END) {
                End end = new End();
                reader = new BinaryReader(new MemoryStream(record.Bytes));
                end.Read(reader);
                base.f().Add(base.a(end));
                count++;
            }
            if (reader != null) {
                reader.Close();
            }
            return count;
        }
        /// <summary>
        /// Rebuilds textInfo from the parsed children in list order. Text, Pos and
        /// DataLabExtContents are remembered for later, while the other records are applied at
        /// once. When both FONTX and ALRUNS appear, whichever comes later sets the font index.
        /// </summary>
        public override void b(IExcelChartReader reader)
        {
            textInfo = new ChartTextInfo();
            Pos pos = null;
            Text text = null;
            DataLabExtContents labelContents = null;
            foreach (t item in base.f()) {
                if (item is bu) {
                    bu recordItem = item as bu;
                    IBiff8Structure structure = recordItem.g();
                    switch (structure.Type) {
                        case FarPoint.Excel.BiffRec.DATALABEXTCONTENTS:
                            labelContents = structure as DataLabExtContents;
                            break;
                        case FarPoint.Excel.BiffRec.TEXT:
                            text = structure as Text;
                            break;
                        case FarPoint.Excel.BiffRec.POS:
                            pos = structure as Pos;
                            break;
                        case FarPoint.Excel.BiffRec.FONTX:
                            FontX fontX = structure as FontX;
                            textInfo.a((short)fontX.iFont);
                            break;
                        case FarPoint.Excel.BiffRec.ALRUNS:
                            AlRuns runs = structure as AlRuns;
                            // The first run's font is used only when the run array, its first
                            // entry and that entry's font are all present; otherwise any index
                            // taken from FONTX is kept.
                            if (runs.rgRuns == null || runs.rgRuns.Length <= 0 || runs.rgRuns[0] == null || runs.rgRuns[0].ifnt == null) {
                                break;
                            }
                            textInfo.a((short)runs.rgRuns[0].ifnt.ifnt);
                            break;
                        case FarPoint.Excel.BiffRec.OBJECTLINK:
                            ObjectLink objectLink = structure as ObjectLink;
                            // The link target and both link variables are stored unconditionally
                            // here, while WriteObjectLink writes the variables only for series or
                            // data-point links.
                            textInfo.a((LinkObject)objectLink.wLinkObj);
                            textInfo.b(objectLink.wLinkVar1);
                            textInfo.a(objectLink.wLinkVar2);
                            break;
                        default:
                            break;
                    }
                }
                if (item is a1) {
                    if (item is bd) {
                        bd brai = item as bd;
                        ((n)brai).a(reader);
                        textInfo.b(brai.e());
                        textInfo.a(brai.j());
                        textInfo.b(brai.c());
                        textInfo.ejk(brai.f());
                    }
                    if (item is a9) {
                        a9 frame = item as a9;
                        ((n)frame).a(reader);
                        textInfo.a(frame.d());
                    }
                }
            }
            // Bubble-size display is taken only for series or data-point links, and only when a
            // Text record was seen.
            if (textInfo.o() == FarPoint.Excel.LinkObject.SeriesOrDataPoints && text != null) {
                textInfo.f(text.fShowBubbleSizes != 0);
            }
            // Layout and the Text-derived flags are applied only when a POS record was present;
            // without one, the Text record's flags are ignored as well.
            if (pos != null) {
                ReadLayout(pos, text, labelContents);
            }
        }
        /// <summary>
        /// Copies the POS corner modes and coordinates into a ChartLayoutInfo. Then, if a Text
        /// record exists, it applies that record's auto-text, colour, deleted, rotation and show
        /// flags.
        /// </summary>
        private void ReadLayout(Pos pos, Text text, DataLabExtContents labelContents)
        {
            if (textInfo == null) {
                return;
            }

            ChartLayoutInfo layout = new ChartLayoutInfo();
            layout.b(pos.mdTopLt);
            layout.a(pos.mdBotRt);
            layout.d(pos.x1);
            layout.a(pos.y1);
            layout.c(pos.x2);
            layout.b(pos.y2);
            textInfo.a(layout);
            if (text == null) {
                return;
            }
            // Auto text is true if either fAutoText or fGenerated is set; WriteText sets both
            // together for an empty text string.
            textInfo.b(text.fAutoText == 1 | text.fGenerated == 1);
            textInfo.a(text.rgbText.color);
            textInfo.d(text.fDelete == 1);
            // A trot of 255 marks stacked text, stored as wordArtVert with rotation 0. Any other
            // trot goes through bj.b and becomes the rotation of horizontal text, and WriteText
            // writes horizontal rotation back through bj.a.
            if (text.trot == 255) {
                textInfo.a(FarPoint.Excel.TextVerticalType.wordArtVert);
                textInfo.a(0);
            }
            else {
                textInfo.a(FarPoint.Excel.TextVerticalType.horz);
                textInfo.a(bj.b(text.trot));
            }
            textInfo.e(text.fShowLabel == 1);
            textInfo.ejk(text.fShowValue == 1);
            // DataLabExtContents can only add flags: category name and value end up true if either
            // record sets them, while the series-name flag comes from this record alone.
            if (labelContents != null) {
                textInfo.e(textInfo.g() | labelContents.fCatName == 1);
                textInfo.ejk(textInfo.u() | labelContents.fValue == 1);
                textInfo.a(labelContents.fSerName == 1);
            }
        }
        /// <summary>
        /// Writes without a series, so no series label options are written and no
        /// DataLabExtContents record is produced.
        /// </summary>
        public override void d(IExcelChartWriter writer)
        {
            a(writer, null);
        }
        /// <summary>
        /// Appends Text first, then Begin, Pos, FontX, the BRAI and FRAME blocks, ObjectLink, an
        /// optional DataLabExtContents and End, so the inner records sit between Begin and End.
        /// Nothing is written when there is no textInfo, or when there is no series and the text
        /// string is empty, unless isDefaultText or hasFixedPosition is set.
        /// </summary>
        public void a(IExcelChartWriter writer, SeriesCache series)
        {
            if (textInfo == null || (series == null && string.IsNullOrEmpty(textInfo.a()))) {
                if (!isDefaultText && !hasFixedPosition) {
                    return;
                }
            }

            if (series != null) {
                WriteText(series);
            }
            else {
                WriteText();
            }
            base.f().Add(base.a(new FarPoint.Excel.Begin()));
            WritePos();
            WriteFontX();
            WriteBrai(writer);
            WriteFrame(writer);
            WriteObjectLink();
            // Extended label contents are written when the series name is shown, or when category
            // name and values are both shown. The Text record cannot hold that second case,
            // because WriteText leaves fShowLabel unset whenever values are shown.
            if (series != null && (series.ShowSeriesNameOnLabels || (series.ShowCatogryNameOnLabels && series.ShowValuesOnLabels))) {
                WriteLabelContents();
            }
            base.f().Add(base.a(new FarPoint.Excel.End()));
        }
        /// <summary>
        /// Builds the record from textInfo's bubble-size, category, series-name and value flags,
        /// with both FRT flags off. The separator is empty: cch 0 and a zero-length character
        /// array.
        /// </summary>
        private void WriteLabelContents()
        {
            DataLabExtContents labelContents = new DataLabExtContents();
            labelContents.fBubSize = (byte)(textInfo.f() ? 1 : 0);
            labelContents.fCatName = (byte)(textInfo.g() ? 1 : 0);
            labelContents.fSerName = (byte)(textInfo.s() ? 1 : 0);
            labelContents.fValue = (byte)(textInfo.u() ? 1 : 0);
            FrtHeader header = new FrtHeader();
            FrtFlags flags = new FrtFlags();
            flags.fFrtAlert = false;
            flags.fFrtRef = false;
            header.grbitFrt = flags;
            header.rt = 2155;
            labelContents.frtHeader = header;
            XLUnicodeStringMin2 separator = new XLUnicodeStringMin2();
            separator.cch = 0;
            separator.st = new XLUnicodeStringNoCch[separator.cch];
            labelContents.rgchSep = separator;
            base.f().Add(base.a(labelContents));
        }
        private void WriteText()
        {
            WriteText(null);
        }
        /// <summary>
        /// Alignment, rotation and reading order come from textInfo.n() when it is set. Otherwise
        /// the alignments are fixed and the rotation follows the vertical type; types not listed
        /// leave trot at its default.
        /// </summary>
        private void WriteText(SeriesCache series)
        {
            Text text = new Text();
            if (textInfo.n() != null) {
                text.at = (byte)textInfo.n().b();
                text.vat = (byte)textInfo.n().a();
                text.trot = (ushort)textInfo.n().d();
                text.iReadingOrder = (byte)textInfo.n().c();
            }
            else {
                text.at = 2;
                text.vat = 2;
                if (textInfo.l() == FarPoint.Excel.TextVerticalType.wordArtVert || textInfo.l() == FarPoint.Excel.TextVerticalType.wordArtVertRtl) {
                    text.trot = 255;
                }
                else if (textInfo.l() == FarPoint.Excel.TextVerticalType.horz) {
                    // Horizontal text carries textInfo.h() through bj.a; vert270 uses -90, and the
                    // east-Asian, Mongolian and plain vertical types use 90.
                    text.trot = bj.a(textInfo.h());
                }
                else if (textInfo.l() == FarPoint.Excel.TextVerticalType.vert270) {
                    text.trot = bj.a(-90);
                }
                else if (textInfo.l() == FarPoint.Excel.TextVerticalType.eaVert || textInfo.l() == FarPoint.Excel.TextVerticalType.mongolianVert || textInfo.l() == FarPoint.Excel.TextVerticalType.vert) {
                    text.trot = bj.a(90);
                }
            }

            if (series != null) {
                text.fShowBubbleSizes = (byte)(series.ShowBubbleSize ? 1 : 0);
                // fShowLabel follows the category-name option only when values are hidden. When
                // values and category name are both shown it stays unset, and a(writer, series)
                // writes DataLabExtContents for that case.
                if (!series.ShowValuesOnLabels) {
                    text.fShowLabel = (byte)(series.ShowCatogryNameOnLabels ? 1 : 0);
                }
                text.fShowValue = (byte)(series.ShowValuesOnLabels ? 1 : 0);
            }
            text.wBkgMode = 1;
            text.rgbText = new LongRGB();
            text.rgbText.color = textInfo.ejk();
            text.icvTextColor = textInfo.ejk();
            // An empty colour is written as automatic colour.
            if (textInfo.ejk().IsEmpty) {
                text.fAutoColor = 1;
            }
            // An empty text string marks the label as both automatic and generated, which
            // ReadLayout reads back as auto text.
            if (string.IsNullOrEmpty(textInfo.a())) {
                text.fAutoText = 1;
                text.fGenerated = 1;
            }
            if (textInfo.m()) {
                text.fDelete = 1;
            }
            // A fixed position writes fixed x/y offsets with dlp 0; every other label gets dlp 5.
            if (hasFixedPosition) {
                text.x = -3;
                text.y = -52;
                text.dlp = 0;
            }
            else {
                text.dlp = 5;
            }
            text.fAutoMode = 1;
            base.f().Add(base.a(text));
        }
        /// <summary>
        /// Without a layout, both corners use MDPARENT and the coordinates keep their defaults.
        /// Otherwise the modes and coordinates come from the layout, in the same fields ReadLayout
        /// reads them from.
        /// </summary>
        private void WritePos()
        {
            Pos pos = new Pos();
            if (textInfo.t() == null) {
                pos.mdTopLt = PositionMode.MDPARENT;
                pos.mdBotRt = PositionMode.MDPARENT;
            }
            else {
                pos.mdTopLt = textInfo.t().e();
                pos.mdBotRt = textInfo.t().h();
                pos.x1 = textInfo.t().d();
                pos.y1 = textInfo.t().g();
                pos.x2 = textInfo.t().b();
                pos.y2 = textInfo.t().i();
            }
            base.f().Add(base.a(pos));
        }
        private void WriteFontX()
        {
            // A negative font index means no FONTX record is written.
            if (textInfo.d() >= 0) {
                FontX fontX = new FontX();
                fontX.iFont = (ushort)textInfo.d();
                base.f().Add(base.a(fontX));
            }
        }
        /// <summary>
        /// The block is filled from textInfo and marked through b(true) for fixed-position or
        /// default text. It is written through the writer before being added, so it follows FONTX
        /// among the children.
        /// </summary>
        private void WriteBrai(IExcelChartWriter writer)
        {
            bd brai = new bd(this);
            brai.b(textInfo.a());
            brai.a(textInfo.k());
            brai.c(true);
            brai.c(textInfo.q());
            brai.a(textInfo.p());
            if (hasFixedPosition || isDefaultText) {
                brai.b(true);
            }
            ((n)brai).b(writer);
            base.f().Add(brai);
        }
        private void WriteFrame(IExcelChartWriter writer)
        {
            // A frame block is written only when textInfo has frame settings.
            if (textInfo.w() != null) {
                a9 frame = new a9(this);
                frame.a(textInfo.w());
                frame.b(writer);
                base.f().Add(frame);
            }
        }
        private void WriteObjectLink()
        {
            // A zero link object means no ObjectLink record. The link variables are filled only
            // for series or data-point links and keep their defaults otherwise.
            if (textInfo.o() != 0) {
                ObjectLink objectLink = new ObjectLink();
                objectLink.wLinkObj = (ushort)textInfo.o();
                if (textInfo.o() == FarPoint.Excel.LinkObject.SeriesOrDataPoints) {
                    objectLink.wLinkVar1 = textInfo.r();
                    objectLink.wLinkVar2 = textInfo.e();
                }
                base.f().Add(base.a(objectLink));
            }
        }
    }
}
