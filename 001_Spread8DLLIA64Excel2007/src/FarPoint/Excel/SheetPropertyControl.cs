/*
 * Parses and applies the page-setup block of a sheet. The block is optional HEADER, FOOTER,
 * HCENTER and VCENTER records, four margin records, PLS with its CONTINUE records, and SETUP.
 * ParseRecords takes these in that fixed order, each only when it is the current entry, and
 * returns how many list entries it passed over. Read hands each wrapped value to the sheet at
 * SheetIndex through source.BiffRead, and skips embedded chart sheets. Write builds default
 * header, footer, centering and setup records instead of reading them from the list.
 */
using System;
using System.IO;
using System.Collections.Generic;

#pragma warning disable 1591

namespace FarPoint.Excel
{
    internal class SheetPropertyControl : BiffRecord
    {
        /// <summary>
        /// Parses at once and keeps the number of consumed list entries in recordCount.
        /// </summary>
        public SheetPropertyControl(BiffReader parent, List<IBiff8Structure> records, int index) : base(parent, records, index) { recordCount = ParseRecords(records, index); }
        /// <summary>
        /// Creates an instance with no parsed records, to which Write then adds the default
        /// records.
        /// </summary>
        public SheetPropertyControl(BiffReader parent) : base(parent) { }
        /// <summary>
        /// Each step looks only at the current entry, so the types must come in this order. For
        /// HEADER, then an unrelated record, then FOOTER, only the HEADER is consumed: no later
        /// check matches the unrelated record, and 1 is returned.
        /// </summary>
        protected override int ParseRecords(List<IBiff8Structure> list, int index)
        {
            int num = 0;
            if (index >= list.Count)
            {
                return num;
            }
            BinaryReader value = null;
            // Every entry reached in this method is cast to UndefinedBiff8Structure, so raw
            // entries are expected at each position up to the last one checked.
            UndefinedBiff8Structure undefinedBiff8Structure = (UndefinedBiff8Structure)list[index];
            if (undefinedBiff8Structure.Type == BiffRec.HEADER)
            {
                // A zero-length HEADER adds no record, so Read makes no header call for it.
                if (undefinedBiff8Structure.Size > 0)
                {
                    Header header = new Header();
                    value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                    header.Read(value);
                    Records.Add(WrapRecord(header));
                }
                // The entry is counted even when it is empty, which keeps num equal to the offset
                // of the next entry to test.
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.FOOTER)
            {
                if (undefinedBiff8Structure.Size > 0)
                {
                    Footer footer = new Footer();
                    value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                    footer.Read(value);
                    Records.Add(WrapRecord(footer));
                }
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            // The centering and margin records are read from their payloads with no size check,
            // unlike HEADER and FOOTER.
            if (undefinedBiff8Structure.Type == BiffRec.HCENTER)
            {
                HCenter hCenter = new HCenter();
                value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                hCenter.Read(value);
                Records.Add(WrapRecord(hCenter));
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.VCENTER)
            {
                VCenter vCenter = new VCenter();
                value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                vCenter.Read(value);
                Records.Add(WrapRecord(vCenter));
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.LEFTMARGIN)
            {
                LeftMargin leftMargin = new LeftMargin();
                value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                leftMargin.Read(value);
                Records.Add(WrapRecord(leftMargin));
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.RIGHTMARGIN)
            {
                RightMargin rightMargin = new RightMargin();
                value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                rightMargin.Read(value);
                Records.Add(WrapRecord(rightMargin));
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.TOPMARGIN)
            {
                TopMargin topMargin = new TopMargin();
                value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                topMargin.Read(value);
                Records.Add(WrapRecord(topMargin));
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.BOTTOMMARGIN)
            {
                BottomMargin bottomMargin = new BottomMargin();
                value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                bottomMargin.Read(value);
                Records.Add(WrapRecord(bottomMargin));
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.PLS)
            {
                // The PLS entry is sized from its raw length before it is read.
                Pls pls = new Pls(undefinedBiff8Structure.Size);
                value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                pls.Read(value);
                num++;
                // Each CONTINUE entry after PLS is only counted, not read. Neither PLS nor these
                // chunks is added to Records, so they are stepped over without ever reaching Read.
                for (undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num]; undefinedBiff8Structure.Type == BiffRec.CONTINUE; undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num])
                {
                    num++;
                }
            }
            // SETUP ends the block: it is read, wrapped and counted, and no further entry is
            // fetched.
            if (undefinedBiff8Structure.Type == BiffRec.SETUP)
            {
                Setup setup = new Setup();
                value = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                setup.Read(value);
                Records.Add(WrapRecord(setup));
                num++;
            }
            if (value != null)
            {
                value.Close();
            }
            return num;
        }
        public override void Read(IExcelChartReader source)
        {
            if (SheetType == ChartSheetType.EmbeddedChartSheet)
            {
                return;
            }
            // Each wrapped record is matched by its type and forwarded with SheetIndex, and items
            // that are not ContainedRecordItem are passed over.
            foreach (RecordItem item in Records)
            {
                if (!(item is ContainedRecordItem containedItem))
                {
                    continue;
                }
                IBiff8Structure containedRecord = containedItem.ContainedRecord;
                switch (containedRecord.Type)
                {
                    case BiffRec.HEADER:
                        {
                            Header header = containedRecord as Header;
                            source.BiffRead.ExcelSetHeader(SheetIndex, header.HeaderString);
                            break;
                        }
                    case BiffRec.FOOTER:
                        {
                            Footer footer = containedRecord as Footer;
                            source.BiffRead.ExcelSetFooter(SheetIndex, footer.FooterString);
                            break;
                        }
                    case BiffRec.HCENTER:
                        {
                            HCenter hCenter = containedRecord as HCenter;
                            // The centering flags and margin values go to the sheet exactly as
                            // they were parsed, with no conversion here.
                            source.BiffRead.ExcelSetHCenter(SheetIndex, hCenter.hcenter);
                            break;
                        }
                    case BiffRec.VCENTER:
                        {
                            VCenter vCenter = containedRecord as VCenter;
                            source.BiffRead.ExcelSetVCenter(SheetIndex, vCenter.vcenter);
                            break;
                        }
                    case BiffRec.LEFTMARGIN:
                        {
                            LeftMargin leftMargin = containedRecord as LeftMargin;
                            source.BiffRead.ExcelSetLeftMargin(SheetIndex, leftMargin.num);
                            break;
                        }
                    case BiffRec.RIGHTMARGIN:
                        {
                            RightMargin rightMargin = containedRecord as RightMargin;
                            source.BiffRead.ExcelSetRightMargin(SheetIndex, rightMargin.num);
                            break;
                        }
                    case BiffRec.TOPMARGIN:
                        {
                            TopMargin topMargin = containedRecord as TopMargin;
                            source.BiffRead.ExcelSetTopMargin(SheetIndex, topMargin.num);
                            break;
                        }
                    case BiffRec.BOTTOMMARGIN:
                        {
                            BottomMargin bottomMargin = containedRecord as BottomMargin;
                            source.BiffRead.ExcelSetBottomMargin(SheetIndex, bottomMargin.num);
                            break;
                        }
                    // PLS has no setter, so a PLS record would be ignored here.
                    case BiffRec.PLS:
                        break;
                    case BiffRec.SETUP:
                        {
                            Setup setup = containedRecord as Setup;
                            // All parsed SETUP fields are forwarded by position, so their order
                            // must match the setter's parameter list, and the last argument is
                            // always false.
                            source.BiffRead.ExcelSetPageSetup(SheetIndex, setup.paperSize, setup.scale, setup.pageStart, setup.fitWidth, setup.fitHeight, setup.leftToRight, setup.isPortrait, setup.noPls, setup.noColor, setup.draft, setup.notes, setup.noOrient, setup.usePage, setup.endNote, setup.iRes, setup.iVRes, setup.numHdr, setup.numFtr, setup.copies, false);
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Adds fixed default records rather than reading values from source: a header, a footer,
        /// and horizontal and vertical centering records, each as constructed, followed by SETUP.
        /// No margin or PLS records are written.
        /// </summary>
        public override void Write(IExcelChartWriter source)
        {
            Header header = new Header();
            Records.Add(WrapRecord(header));
            Footer footer = new Footer();
            Records.Add(WrapRecord(footer));
            HCenter hCenter = new HCenter();
            Records.Add(WrapRecord(hCenter));
            VCenter vCenter = new VCenter();
            Records.Add(WrapRecord(vCenter));
            WritePageSetup(source);
        }
        /// <summary>
        /// Fills SETUP with constant values: scale 18, pageStart 1, fitWidth and fitHeight 1, and
        /// noPls true. Every other field keeps the value the Setup constructor gives it.
        /// </summary>
        private void WritePageSetup(IExcelChartWriter writer)
        {
            Setup setup = new Setup();
            setup.scale = 18;
            setup.pageStart = 1;
            setup.fitWidth = 1;
            setup.fitHeight = 1;
            setup.noPls = true;
            Records.Add(WrapRecord(setup));
        }
    }
}
