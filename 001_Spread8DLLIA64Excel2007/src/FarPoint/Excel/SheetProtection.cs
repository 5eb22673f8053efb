/*
 * Handles the protection block of a sheet: PROTECT, SCENPROTECT, OBJPROTECT and PASSWORD, each
 * optional but matched only in that order. ParseRecords reads whichever of them are present and
 * returns how many entries they span. Only PROTECT is added to Records, so Read can forward only
 * the sheet's lock flag through source.BiffRead. Write works the other way round: for chart sheets
 * it asks source.BiffWrite for the flag and adds a PROTECT record only when one is reported.
 */
using System.IO;
using System.Collections.Generic;

#pragma warning disable 1591

namespace FarPoint.Excel
{
    internal class SheetProtection : BiffRecord
    {
        public SheetProtection(BiffReader parent, List<IBiff8Structure> records, int index) : base(parent, records, index) { recordCount = ParseRecords(records, index); }
        public SheetProtection(BiffReader parent) : base(parent) { }
        protected override int ParseRecords(List<IBiff8Structure> list, int index)
        {
            int num = 0;
            if (index >= list.Count)
            {
                return num;
            }
            BinaryReader result = null;
            // Each entry reached here is cast to UndefinedBiff8Structure, so raw entries are
            // expected at every position checked.
            UndefinedBiff8Structure undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            if (undefinedBiff8Structure.Type == BiffRec.PROTECT)
            {
                Protect protect = new Protect();
                result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                protect.Read(result);
                Records.Add(WrapRecord(protect));
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.SCENPROTECT)
            {
                ScenarioProtect scenarioProtect = new ScenarioProtect();
                result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                scenarioProtect.Read(result);
                // SCENPROTECT, like OBJPROTECT and PASSWORD below, is read and counted but not
                // kept. These records take up list positions and are not seen by Read. PROTECT,
                // SCENPROTECT and PASSWORD in a row give 3.
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.OBJPROTECT)
            {
                ObjProtect objProtect = new ObjProtect();
                result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                objProtect.Read(result);
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (undefinedBiff8Structure.Type == BiffRec.PASSWORD)
            {
                Password password = new Password();
                result = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
                password.Read(result);
                num++;
                undefinedBiff8Structure = (UndefinedBiff8Structure)list[index + num];
            }
            if (result != null)
            {
                result.Close();
            }
            return num;
        }
        public override void Read(IExcelChartReader source)
        {
            // Embedded chart sheets take nothing from this block.
            if (SheetType == ChartSheetType.EmbeddedChartSheet)
            {
                return;
            }
            foreach (RecordItem item in Records)
            {
                if (!(item is ContainedRecordItem containedItem))
                {
                    continue;
                }
                IBiff8Structure containedRecord = containedItem.ContainedRecord;
                // Only PROTECT can be present in Records after parsing, and its fLock value is
                // what goes to the sheet at SheetIndex.
                switch (containedRecord.Type)
                {
                    case BiffRec.PROTECT:
                        {
                            Protect protect = containedRecord as Protect;
                            source.BiffRead.ExcelSetProtect(SheetIndex, protect.fLock);
                            break;
                        }
                }
            }
        }
        public override void Write(IExcelChartWriter source)
        {
            // Only the ChartSheet type writes protection, and other sheet types get no records
            // from this method.
            if (SheetType == ChartSheetType.ChartSheet)
            {
                bool flag = false;
                // ExcelGetProtect fills flag by reference. When it returns false, no PROTECT
                // record is written. When it returns true, a record is written even if flag is
                // false, and then it carries fLock false.
                if (source.BiffWrite.ExcelGetProtect(SheetIndex, ref flag))
                {
                    Protect protect = new Protect();
                    protect.fLock = flag;
                    Records.Add(WrapRecord(protect));
                }
            }
        }
    }
}
