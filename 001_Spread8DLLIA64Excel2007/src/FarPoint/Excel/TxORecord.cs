/*
 * Groups a TXO record with the CONTINUE entries after it and returns how many list entries they
 * span. A CONTINUE entry that is already typed as TXO_Continue1 or TxORuns is wrapped as it is.
 * Any other CONTINUE entry is re-read from its raw bytes into a generic Continue record. Read and
 * Write are empty, so the wrapped records are only carried along, for example into Objects.
 */
using System.IO;
using System.Collections.Generic;

#pragma warning disable 1591

namespace FarPoint.Excel
{
    internal class TxORecord : BiffRecord
    {
        public TxORecord(BiffReader parent, List<IBiff8Structure> records, int index) : base(parent, records, index) { recordCount = ParseRecords(records, index); }

        protected override int ParseRecords(List<IBiff8Structure> list, int index)
        {
            int num = 0;
            if (index >= list.Count)
            {
                return num;
            }
            BinaryReader result = null;
            IBiff8Structure iBiff8Structure = list[index];
            if (iBiff8Structure.Type == BiffRec.TXO)
            {
                // If the TXO-typed entry is not a TXO instance, nothing is wrapped. The loop below
                // then still looks at this entry and does not start, so 0 is returned.
                if (iBiff8Structure is TXO value)
                {
                    Records.Add(WrapRecord(value));
                    num++;
                    iBiff8Structure = list[index + num];
                }
                while (iBiff8Structure.Type == BiffRec.CONTINUE)
                {
                    if (iBiff8Structure is TXO_Continue1 item)
                    {
                        Records.Add(WrapRecord(item));
                    }
                    else if (iBiff8Structure is TxORuns item2)
                    {
                        Records.Add(WrapRecord(item2));
                    }
                    else
                    {
                        // Only entries that match neither typed form are cast to
                        // UndefinedBiff8Structure, so those entries must be raw.
                        UndefinedBiff8Structure undefinedBiff8Structure = (UndefinedBiff8Structure)iBiff8Structure;
                        Continue @continue = new Continue(undefinedBiff8Structure.Size);
                        result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                        @continue.Read(result);
                        Records.Add(WrapRecord(@continue));
                    }
                    // Each CONTINUE entry counts once, whichever branch wrapped it. TXO, then a
                    // TxORuns entry, then a plain CONTINUE, then any other type gives 3.
                    num++;
                    iBiff8Structure = list[index + num];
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
