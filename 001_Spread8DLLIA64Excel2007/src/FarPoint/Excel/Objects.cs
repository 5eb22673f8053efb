/*
 * Parses the drawing-object block of a sheet. The block is a run of MSODRAWING groups, each
 * followed by an OBJ or TXO group, and then an optional MSODRAWINGSELECTION record. Each group is
 * parsed by a MsoDrawingRecords, ObjRecords or TxORecord built on the same list at the current
 * offset. Their wrapped records are copied into this object's Records, and their RecordCount is
 * added to num, so num stays the offset of the next unread entry. The returned total is how many
 * list entries the whole block spans. Read and Write are empty.
 */
using System.IO;
using System.Collections.Generic;

#pragma warning disable 1591

namespace FarPoint.Excel
{
    internal class Objects : BiffRecord
    {
        public Objects(BiffReader parent, List<IBiff8Structure> records, int index) : base(parent, records, index) { recordCount = ParseRecords(records, index); }
        protected override int ParseRecords(List<IBiff8Structure> list, int index)
        {
            int num = 0;
            if (index >= list.Count)
            {
                return num;
            }
            BinaryReader result = null;
            IBiff8Structure iBiff8Structure = list[index];
            // The loop runs again only while the entry after an OBJ or TXO group is another
            // MSODRAWING. For MSODRAWING, OBJ, MSODRAWING, TXO, CONTINUE, MSODRAWINGSELECTION the
            // groups add 1, 1, 1 and 2, and the selection adds 1, so num is 6.
            while (iBiff8Structure.Type == BiffRec.MSODRAWING)
            {
                if (iBiff8Structure.Type == BiffRec.MSODRAWING)
                {
                    // The child is created on the same list at index + num and parses in its own
                    // constructor, so its RecordCount is ready at once.
                    MsoDrawingRecords msoDrawingRecords = new MsoDrawingRecords(this, list, index + num);
                    if (msoDrawingRecords.RecordCount > 0)
                    {
                        foreach (RecordItem item in msoDrawingRecords.Records)
                        {
                            Records.Add(item);
                        }
                        num += msoDrawingRecords.RecordCount;
                    }
                    // Re-reads the current entry at the advanced offset, so the OBJ/TXO test below
                    // sees what follows the drawing group.
                    iBiff8Structure = list[index + num];
                }
                if (iBiff8Structure.Type == BiffRec.OBJ)
                {
                    ObjRecords objRecords = new ObjRecords(this, list, index + num);
                    if (objRecords.RecordCount > 0)
                    {
                        foreach (RecordItem item2 in objRecords.Records)
                        {
                            Records.Add(item2);
                        }
                        num += objRecords.RecordCount;
                        iBiff8Structure = list[index + num];
                    }
                }
                else if (iBiff8Structure.Type == BiffRec.TXO)
                {
                    TxORecord txORecord = new TxORecord(this, list, index + num);
                    if (txORecord.RecordCount > 0)
                    {
                        foreach (RecordItem item3 in txORecord.Records)
                        {
                            Records.Add(item3);
                        }
                        num += txORecord.RecordCount;
                        iBiff8Structure = list[index + num];
                    }
                }
            }
            // The selection record is read from its raw bytes and counted once, and it ends the
            // block.
            if (iBiff8Structure.Type == BiffRec.MSODRAWINGSELECTION)
            {
                UndefinedBiff8Structure undefinedBiff8Structure = (UndefinedBiff8Structure)iBiff8Structure;
                MsoDrawingSelection msoDrawingSelection = new MsoDrawingSelection(undefinedBiff8Structure.Size);
                result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                msoDrawingSelection.Read(result);
                Records.Add(WrapRecord(msoDrawingSelection));
                num++;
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
