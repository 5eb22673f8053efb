/*
 * Parses a multi-record chart extension. When the record at start is CRTMLFRT, it reads that
 * record and every CRTMLFRTCONTINUE record that follows it. Each one becomes a typed structure
 * added as a child. It then reports how many records it consumed, so ar's parse loop can skip past
 * the whole run.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace FarPoint.Excel

{
    class aj : n
    {
        public aj(a1 parent, List<IBiff8Structure> records, int start) : base(parent, records, start)
        {
            // The consumed-record count is kept in ecv, and callers read it back through e() to
            // advance their own position.
            ecv = a(records, start);
        }
        public aj(a1 parent) : base(parent)
        {
        }
        /// <summary>
        /// Returns 0 and adds nothing when start is past the end or the first record is not
        /// CRTMLFRT. For example, CRTMLFRT, two CRTMLFRTCONTINUE records and then TEXT give 3,
        /// leaving the TEXT record for the caller.
        /// </summary>
        protected override int a(List<IBiff8Structure> records, int start)
        {
            int count = 0;
            if (start >= records.Count) {
                return count;
            }

            BinaryReader reader = null;
            UndefinedBiff8Structure record = (UndefinedBiff8Structure)records[start];
            if (record.Type == FarPoint.Excel.BiffRec.CRTMLFRT) {
                CrtMlFrt frt = new CrtMlFrt(record.Size);
                reader = new BinaryReader(new MemoryStream(record.Bytes));
                frt.Read(reader);
                f().Add(a(frt));
                count = count + 1;
                record = (UndefinedBiff8Structure)records[start + count];
                while (record.Type == FarPoint.Excel.BiffRec.CRTMLFRTCONTINUE) {
                    CrtMlFrtContinue frtContinue = new CrtMlFrtContinue(record.Size);
                    reader = new BinaryReader(new MemoryStream(record.Bytes));
                    frtContinue.Read(reader);
                    f().Add(a(frtContinue));
                    count = count + 1;
                    record = (UndefinedBiff8Structure)records[start + count];
                }
            }
            if (reader != null) {
                reader.Close();
            }
            return count;
        }
        public override void a(IExcelChartReader reader)
        {
            throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.MethodNotImplemented"));
        }
        public override void b(IExcelChartWriter writer)
        {
            throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.MethodNotImplemented"));
        }
    }
}
