/*
 * Parses a BEGIN, PICF, END record sequence into child chart objects, where each of the three
 * records is optional and read only when the next record has the expected type. The number of
 * records taken is stored in ConsumedRecellRecordsCount. ReadProperties only visits the children,
 * and WriteProperties throws.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FarPoint.Excel
{
    // ExcelFrame
    internal class ExcelFrame : ExcelDrawingContainerImp
    {

        public ExcelFrame(ExcelChartReader reader, List<IBiff8Structure> recs, int index)
            : base(reader, recs, index)
        {
			// Parsing happens during construction. A count of zero means the record at index was
			// not BEGIN, PICF or END in the expected order.
			ConsumedRecellRecordsCount = ReadRecords(recs, index);
        }

        public ExcelFrame(ExcelChartReader reader)
            : base(reader)
        {

        }

        /// <summary>
        /// The three checks run in a fixed order, and each looks at the record right after whatever
        /// was accepted before it. For example, PICF followed by END gives 2, and END alone gives
        /// 1.
        /// </summary>
        protected override int ReadRecords(List<IBiff8Structure> recs, int index)
        {
            int consumedRecordCount = 0;

            if (index >= recs.Count)
            {
                return consumedRecordCount;
            }
            BinaryReader br = null;
            //-----------------------------------------------
            UndefinedBiff8Structure uDS = (UndefinedBiff8Structure)recs[index + consumedRecordCount];
            if (uDS.Type == BiffRec.BEGIN)
            {
                Begin beginRecord = new Begin();
                // Each accepted record is parsed from its own reader over its own bytes.
                br = new BinaryReader(new MemoryStream(uDS.Bytes));
                beginRecord.Read(br);
                this.Children.Add(ConvertToBiff8ChartObject(beginRecord));
                consumedRecordCount++;
            }

            //-----------------------------------------------
            uDS = (UndefinedBiff8Structure)recs[index + consumedRecordCount];
            if (uDS.Type == BiffRec.PICF)
            {
                Picf picfRecord = new Picf();
                br = new BinaryReader(new MemoryStream(uDS.Bytes));
                picfRecord.Read(br);
                this.Children.Add(ConvertToBiff8ChartObject(picfRecord));
                consumedRecordCount++;
            }
            
            // ------------
            uDS = (UndefinedBiff8Structure)recs[index + consumedRecordCount];
            if (uDS.Type == BiffRec.END)
            {
                End endRecord = new End();
                br = new BinaryReader(new MemoryStream(uDS.Bytes));
                endRecord.Read(br);
                this.Children.Add(ConvertToBiff8ChartObject(endRecord));
                consumedRecordCount++;
            }

            if (br != null)
            {
                br.Close();
            }
            return consumedRecordCount;
        }


        public override void ReadProperties(IExcelChartReader reader)
        {
            foreach (ChartRecord rec in Children)
            {
                if (rec is ChartsheetBiff8ChartObject)
                {
                    IBiff8Structure source = ((ChartsheetBiff8ChartObject)rec).SourceRecord;
                    BiffRec type = source.Type;
                }
            }
        }

        //-----------------------------------------------------------------
        //
        //  Interfaces
        //
        //-----------------------------------------------------------------
        public override void WriteProperties(IExcelChartWriter writer)
        {
            // Throws with a message from ExcelResources, so code that writes charts must not call
            // WriteProperties on an ExcelFrame.
            throw new Exception(ExcelResources.Manager.GetString("PriraLio.MethodNotImplemented"));
        }
    }
}
