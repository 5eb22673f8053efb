/*
 * Parses and writes a label-default block. Reading accepts, in a fixed order, an optional
 * DATALABEXT, STARTOBJECT, DEFAULTTEXT, a nested ar text block started by TEXT, and ENDOBJECT,
 * adding each as a child. b(reader) then takes the font index from the text block. c(writer)
 * appends a DefaultText record carrying defaultTextId, followed by an ar block marked as default
 * text that carries that font index.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace FarPoint.Excel

{
    class blz : n
    {
        /// <summary>
        /// Id written into the DefaultText record; it is set only through a(int) and is not filled
        /// when parsing.
        /// </summary>
        private int defaultTextId;
        /// <summary>
        /// Font index shared between read and write: b(reader) takes it from the text block's
        /// ChartTextInfo, and WriteTextBlock hands it to a new one.
        /// </summary>
        private int fontIndex;

        public int b()
        {
            return defaultTextId;
        }
        public void a(int value)
        {
            defaultTextId = value;
        }
        public int c()
        {
            return fontIndex;
        }
        public void b(int value)
        {
            fontIndex = value;
        }
        public blz(a1 parent, List<IBiff8Structure> records, int start) : base(parent, records, start)
        {
            ecv = a(records, start);
        }
        public blz(a1 parent) : base(parent)
        {
        }
        /// <summary>
        /// Each record type is checked once and only in this order, so counting stops at the first
        /// record that doesn't fit the sequence. For example, STARTOBJECT, a five-record TEXT…END
        /// block, then ENDOBJECT returns 7.
        /// </summary>
        protected override int a(List<IBiff8Structure> records, int start)
        {
            int count = 0;
            if (start >= records.Count) {
                return count;
            }

            BinaryReader reader = null;
            UndefinedBiff8Structure record = (UndefinedBiff8Structure)records[start + count];
            if (record.Type == FarPoint.Excel.BiffRec.DATALABEXT) {
                DataLabExt dataLabExt = new DataLabExt();
                reader = new BinaryReader(new MemoryStream(record.Bytes));
                dataLabExt.Read(reader);
                f().Add(a(dataLabExt));
                count = count + 1;
                record = (UndefinedBiff8Structure)records[start + count];
            }

            if (record.Type == FarPoint.Excel.BiffRec.STARTOBJECT) {
                StartObject startObject = new StartObject();
                reader = new BinaryReader(new MemoryStream(record.Bytes));
                startObject.Read(reader);
                f().Add(a(startObject));
                count = count + 1;
                record = (UndefinedBiff8Structure)records[start + count];
            }

            if (record.Type == FarPoint.Excel.BiffRec.DEFAULTTEXT) {
                DefaultText defaultText = new DefaultText();
                reader = new BinaryReader(new MemoryStream(record.Bytes));
                defaultText.Read(reader);
                f().Add(a(defaultText));
                count = count + 1;
                record = (UndefinedBiff8Structure)records[start + count];
            }

            if (record.Type == FarPoint.Excel.BiffRec.TEXT) {
                ar textBlock = new ar(this, records, start + count);
                if (textBlock.e() > 0) {
                    count = count + textBlock.e();
                    f().Add(textBlock);
                }
                // After the nested block, the current record is reloaded at the block's end. No
                // count adjustment is needed here because no loop increments count afterwards.
                record = (UndefinedBiff8Structure)records[start + count];
            }

            if (record.Type == FarPoint.Excel.BiffRec.ENDOBJECT) {
                EndObject endObject = new EndObject(record.Size);
                reader = new BinaryReader(new MemoryStream(record.Bytes));
                endObject.Read(reader);
                f().Add(a(endObject));
                count = count + 1;
            }

            if (reader != null) {
                reader.Close();
            }
            return count;
        }
        public override void b(IExcelChartReader reader)
        {
            // With several text blocks, the last one's font index wins.
            foreach (t item in f()) {
                if (item is ar) {
                    ar textBlock = item as ar;
                    textBlock.a(reader);
                    fontIndex = textBlock.f().d();
                }
            }
        }
        public override void c(IExcelChartWriter writer)
        {
            WriteDefaultText();
            WriteTextBlock(writer);
        }
        private void WriteDefaultText()
        {
            DefaultText defaultText = new DefaultText();
            defaultText.id = (ushort)defaultTextId;
            f().Add(a(defaultText));
        }
        private void WriteTextBlock(IExcelChartWriter writer)
        {
            // Marked as default text, so ar writes it even without a text string. It is written
            // before being added as a child, after DefaultText.
            ar textBlock = new ar(this);
            textBlock.a(true);
            textBlock.a(new ChartTextInfo());
            textBlock.f().a((short)fontIndex);
            textBlock.b(writer);
            f().Add(textBlock);
        }
    }
}
