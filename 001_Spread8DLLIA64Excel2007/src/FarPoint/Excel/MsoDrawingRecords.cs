/*
 * Groups an MSODRAWING record and the CONTINUE records that directly follow it in the flat record
 * list into one unit. ParseRecords reads each entry's raw bytes into a typed record, wraps it into
 * Records, and returns how many list entries were consumed. The constructor stores that count in
 * recordCount so a caller such as Objects can step past the group. Read and Write do nothing, so
 * the group is only carried along.
 */
using System.IO;
using System.Collections.Generic;

#pragma warning disable 1591

namespace FarPoint.Excel
{
    internal class MsoDrawingRecords : BiffRecord
    {
        public MsoDrawingRecords(BiffReader parent, List<IBiff8Structure> records, int index) : base(parent, records, index) { recordCount = ParseRecords(records, index); }
        /// <summary>
        /// Returns 0 when index is past the end of the list or the entry there is not MSODRAWING.
        /// For MSODRAWING followed by two CONTINUE entries and then any other type, it returns 3.
        /// </summary>
        protected override int ParseRecords(List<IBiff8Structure> list, int index)
        {
            int num = 0;
            if (index >= list.Count)
            {
                return num;
            }
            BinaryReader result = null;
            IBiff8Structure iBiff8Structure = list[index];
            if (iBiff8Structure.Type == BiffRec.MSODRAWING)
            {
                UndefinedBiff8Structure undefinedBiff8Structure = (UndefinedBiff8Structure)list[index];
                MsoDrawing msoDrawing = new MsoDrawing(undefinedBiff8Structure.Size);
                result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                msoDrawing.Read(result);
                Records.Add(WrapRecord(msoDrawing));
                num++;
                // Continuation chunks are absorbed until the first entry of another type, which is
                // left for the caller to parse.
                for (iBiff8Structure = list[index + num]; iBiff8Structure.Type == BiffRec.CONTINUE; iBiff8Structure = list[index + num])
                {
                    undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
                    Continue @continue = new Continue(undefinedBiff8Structure.Size);
                    result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                    @continue.Read(result);
                    num++;
                    Records.Add(WrapRecord(@continue));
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
        }

        public override void Write(IExcelChartWriter source)
        {
        }
    }
}
