/*
 * Handles a sheet's BKHIM background-image record together with its CONTINUE records. ParseRecords
 * wraps the BKHIM record and every following CONTINUE chunk in list order and returns how many
 * entries it used. Read walks those wrapped records and rebuilds the image bytes: it starts from
 * the BKHIM image blob and appends each CONTINUE payload, and it does nothing for embedded chart
 * sheets. Write is not supported and always throws.
 */
using System.IO;
using System.Collections.Generic;

#pragma warning disable 1591

namespace FarPoint.Excel
{
    internal class Page : BiffRecord
    {
        public Page(BiffReader parent, List<IBiff8Structure> records, int index) : base(parent, records, index) { recordCount = ParseRecords(records, index); }
        /// <summary>
        /// Creates a Page with no parsed records.
        /// </summary>
        public Page(BiffReader parent) : base(parent) { }

        protected override int ParseRecords(List<IBiff8Structure> list, int index)
        {
            int num = 0;
            if (index >= list.Count)
            {
                return num;
            }
            BinaryReader result = null;
            // The entry here is cast to UndefinedBiff8Structure, so the list must hold a raw entry
            // at this position, as it must for each CONTINUE entry read below.
            UndefinedBiff8Structure undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            if (undefinedBiff8Structure.Type == BiffRec.BKHIM)
            {
                BkHim bkHim = new BkHim();
                result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                bkHim.Read(result);
                Records.Add(WrapRecord(bkHim));
                num++;
                // Each CONTINUE entry becomes its own Continue record after the BKHIM one, which
                // keeps the order Read needs to join the chunks.
                for (undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num]; undefinedBiff8Structure.Type == BiffRec.CONTINUE; undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num])
                {
                    Continue @continue = new Continue(undefinedBiff8Structure.Size);
                    result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                    @continue.Read(result);
                    Records.Add(WrapRecord(@continue));
                    num++;
                }
            }
            if (result != null)
            {
                result.Close();
            }
            return num;
        }
        public override void Read(IExcelChartReader source)
        {
            if (SheetType == ChartSheetType.EmbeddedChartSheet)
            {
                return;
            }
            byte[] Buffer = null;
            foreach (ContainedRecordItem item in Records)
            {
                if (item == null)
                {
                    continue;
                }
                ContainedRecordItem containedItem = item;
                IBiff8Structure containedRecord = containedItem.ContainedRecord;
                BiffRec type = containedRecord.Type;
                // A record that is not CONTINUE either starts the buffer, when it is BKHIM, or is
                // skipped.
                if (type != BiffRec.CONTINUE)
                {
                    if (type == BiffRec.BKHIM)
                    {
                        BkHim bkHim = containedRecord as BkHim;
                        Buffer = bkHim.imageBlob;
                    }
                    continue;
                }
                Continue continue2 = containedRecord as Continue;
                // The new array is the old length plus the chunk length. An 8224-byte blob
                // followed by a 100-byte chunk gives 8324 bytes, with the chunk copied in at
                // offset 8224.
                int num = ((Buffer != null) ? Buffer.Length : 0);
                byte[] combined = new byte[num + continue2.data.Length];
                if (Buffer != null)
                {
                    Buffer.CopyTo(combined, 0);
                }
                continue2.data.CopyTo(combined, num);
                Buffer = combined;
            }
        }
        public override void Write(IExcelChartWriter source)
        {
            throw new System.Exception(ResourceStrings.Manager.GetString("PriraLio.MethodNotImplemented"));
        }
    }
}
