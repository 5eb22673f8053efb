/*
 * Collects an OBJ record and any CONTINUE records after it, and returns how many entries of the
 * record list they span. The OBJ entry is already a typed OBJ object in the list, so it is wrapped
 * as it is rather than re-read from bytes. Read and Write are empty.
 */
using System.IO;
using System.Collections.Generic;

#pragma warning disable 1591

namespace FarPoint.Excel
{
    internal class ObjRecords : BiffRecord
    {
        public ObjRecords(BiffReader parent, List<IBiff8Structure> records, int index) : base(parent, records, index) { recordCount = ParseRecords(records, index); }

        protected override int ParseRecords(List<IBiff8Structure> list, int index)
        {
            int num = 0;
            if (index >= list.Count)
            {
                return num;
            }
            BinaryReader result = null;
            IBiff8Structure iBiff8Structure = list[index];
            if (iBiff8Structure.Type == BiffRec.OBJ)
            {
                // If the OBJ-typed entry is not an OBJ instance, nothing is added and num stays 0.
                // The loop below then still looks at this same entry, so it does not run and 0 is
                // returned.
                if (iBiff8Structure is OBJ obj)
                {
                    Records.Add(WrapRecord(obj));
                    num++;
                    iBiff8Structure = list[index + num];
                }
                // Each CONTINUE entry is copied into a Continue record from its raw bytes, and the
                // loop stops at the first entry of another type.
                while (iBiff8Structure.Type == BiffRec.CONTINUE)
                {
                    UndefinedBiff8Structure undefinedBiff8Structure = (UndefinedBiff8Structure)iBiff8Structure;
                    Continue @continue = new Continue(undefinedBiff8Structure.Size);
                    result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                    @continue.Read(result);
                    num++;
                    Records.Add(WrapRecord(@continue));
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
