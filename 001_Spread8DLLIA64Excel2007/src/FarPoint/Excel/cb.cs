/*
 * Parses a text-stream run. It reads an optional RICHTEXTSTREAM with every CONTINUEFRT12 record
 * that follows it, then an optional TEXTPROPSSTREAM with its own continuations, storing each as a
 * child. It reports the number of records consumed, and ar uses that count to skip past the run.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace FarPoint.Excel

{
    class cb : n
    {
        public cb(a1 parent, List<IBiff8Structure> records, int start) : base(parent, records, start)
        {
            ecv = a(records, start);
        }
        /// <summary>
        /// Both parts are optional but must come in this order; a run that starts with
        /// TEXTPROPSSTREAM skips the first branch. For example, RICHTEXTSTREAM, CONTINUEFRT12,
        /// TEXTPROPSSTREAM, two CONTINUEFRT12 records and then END give 5. A start record of any
        /// other type gives 0.
        /// </summary>
        protected override int a(List<IBiff8Structure> records, int start)
        {
            int count = 0;
            if (start >= records.Count) {
                return count;
            }

            BinaryReader reader = null;
            UndefinedBiff8Structure record = (UndefinedBiff8Structure)records[start];
            if (record.Type == FarPoint.Excel.BiffRec.RICHTEXTSTREAM) {
                RichTextStream richText = new RichTextStream();
                reader = new BinaryReader(new MemoryStream(record.Bytes));
                richText.Read(reader);
                f().Add(a(richText));
                count = count + 1;
                record = (UndefinedBiff8Structure)records[start + count];
                while (record.Type == FarPoint.Excel.BiffRec.CONTINUEFRT12) {
                    ContinueFrt12 continuation = new ContinueFrt12(record.Size);
                    reader = new BinaryReader(new MemoryStream(record.Bytes));
                    continuation.Read(reader);
                    f().Add(a(continuation));
                    count = count + 1;
                    record = (UndefinedBiff8Structure)records[start + count];
                }
            }

            if (record.Type == FarPoint.Excel.BiffRec.TEXTPROPSSTREAM) {
                TextPropsStream textProps = new TextPropsStream();
                reader = new BinaryReader(new MemoryStream(record.Bytes));
                textProps.Read(reader);
                f().Add(a(textProps));
                count = count + 1;
                record = (UndefinedBiff8Structure)records[start + count];
                // Continuations after the text-props stream are collected the same way, each as
                // its own child.
                while (record.Type == FarPoint.Excel.BiffRec.CONTINUEFRT12) {
                    ContinueFrt12 continuation = new ContinueFrt12(record.Size);
                    reader = new BinaryReader(new MemoryStream(record.Bytes));
                    continuation.Read(reader);
                    f().Add(a(continuation));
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
