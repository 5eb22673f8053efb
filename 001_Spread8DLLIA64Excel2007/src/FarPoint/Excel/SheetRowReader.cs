/*
 * Reads blocks of worksheet rows into the target through IOptimizedExcel2, one RowBlockTask at a
 * time. For each row it sets the row info (height, hidden state, outline and style). A
 * RowCellReader then builds the value, format and formula arrays. These go straight to
 * SetRowValue, SetRowFormat and SetRowFormula, or, when collecting is turned on through
 * SetDeferredRowCount, they are kept on the task as RowElement arrays. Row info calls and the
 * shared formula row list are guarded by locks, and the shared formulas hashtable is handed to
 * every cell reader, since several blocks may be read at once.
 */
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace FarPoint.Excel
{
    class SheetRowReader : cm
    {
        IExcelRead excelRead;
        IOptimizedExcel2 optimizedExcel;
        CT_Row[] rows;
        CT_Sst sharedStrings;
        short sheetIndex;
        double defaultRowHeight;
        bool dataOnly;
        bool includeFormulas;
        Dictionary<int, int> columnStyles;
        object sheet;
        /// <summary>
        /// Filled across all blocks under sharedRowsLock, with one entry for each row that produced
        /// uint shared formula data.
        /// </summary>
        System.Collections.Generic.List<SharedFormulaRow> sharedFormulaRows = new List<SharedFormulaRow>();
        Hashtable sharedFormulas;
        bool collectRows = false;
        int deferredRowCount = 0;
        int directRowCount = 0;
        /// <summary>
        /// Highest zero-based row index seen with values, formats or formulas. Each stays -1 until
        /// one is found.
        /// </summary>
        int lastValueRow = -1;
        int lastFormatRow = -1;
        int lastFormulaRow = -1;
        object sharedRowsLock = new object();
        object rowInfoLock = new object();

        public int GetDeferredRowCount()
        {
            return deferredRowCount;
        }

        /// <summary>
        /// A value of 0 or less turns collecting off, and a positive value turns it on. With 100
        /// rows and a value of 30, collecting is on and directRowCount becomes 70. Setting the
        /// current value again changes nothing. Rows must already be set, because rows.Length is
        /// read.
        /// </summary>
        public void SetDeferredRowCount(int value)
        {
            if (value != deferredRowCount)
            {
                if (value <= 0)
                {
                    deferredRowCount = 0;
                    collectRows = false;
                    directRowCount = rows.Length;
                }
                else
                {
                    deferredRowCount = value;
                    collectRows = true;
                    directRowCount = rows.Length - value;
                }
            }
        }

        public bool IsCollectingRows()
        {
            return collectRows;
        }

        public System.Collections.Generic.List<SharedFormulaRow> GetSharedFormulaRows()
        {
            return sharedFormulaRows;
        }


        public SheetRowReader(IExcelRead excelRead, CT_Row[] rows, CT_Sst sharedStrings, short sheetIndex, double defaultRowHeight, bool dataOnly, bool includeFormulas, Dictionary<int, int> columnStyles, object sheet, Hashtable sharedFormulas)
        {
            this.excelRead = excelRead;
            this.rows = rows;
            optimizedExcel = excelRead as IOptimizedExcel2;
            this.sharedStrings = sharedStrings;
            this.sheetIndex = sheetIndex;
            this.defaultRowHeight = defaultRowHeight;
            this.dataOnly = dataOnly;
            this.includeFormulas = includeFormulas;
            this.columnStyles = columnStyles;
            this.sheet = sheet;
            this.sharedFormulas = sharedFormulas;
        }

        /// <summary>
        /// Reads the task's rows from startIndex to startIndex + count - 1. One RowCellReader
        /// serves the whole block and is reset after each row with cells. A row without cells still
        /// gets its row info.
        /// </summary>
        void ReadRows(RowBlockTask task)
        {
            // rows
            IExcelXml4 excelXml4 = excelRead as IExcelXml4;
            int rowIndex = task.GetRowIndex();
            int firstRow = task.GetStartIndex();
            int endRow = firstRow + task.GetCount();
            System.Collections.Generic.List<RowElement> valueRows;
            System.Collections.Generic.List<RowElement> formatRows, formulaRows;
            // The lists are made only while collecting. Otherwise rows go straight to the target
            // and the lists stay null.
            bool collect = collectRows;
            if (collect)
            {
                valueRows = new System.Collections.Generic.List<RowElement>();
            }
            else
            {
                valueRows = null;
            }
            if (collect)
            {
                formatRows = new System.Collections.Generic.List<RowElement>();
            }
            else
            {
                formatRows = null;
            }
            if (collect)
            {
                formulaRows = new System.Collections.Generic.List<RowElement>();
            }
            else
            {
                formulaRows = null;
            }
            // With dataOnly no row info is set and the row style stays 0. RowCellReader ignores
            // that style because it reads no formats in that mode.
            bool skipRowInfo = dataOnly;

            RowCellReader cellReader = new RowCellReader(excelRead, sharedStrings, sheetIndex, defaultRowHeight, dataOnly, includeFormulas, columnStyles, sheet, sharedFormulas);
            for (int index = firstRow; index < endRow; index++)
            {
                CT_Row row = rows[index];
                object rowInfo = null;
                // r is 1-based, so r = 5 gives index 4. A row without r follows the previous one,
                // so the first such row in a block gets the task's row index plus one.
                if (row.rSpecified)
                {
                    rowIndex = (int)row.r - 1;
                }
                else
                {
                    rowIndex++;
                }
                int rowStyle = 0;
                if (!skipRowInfo)
                {
                    rowStyle = (int)row.s;
                    // Style 0 becomes -1, meaning no row style, so RowCellReader compares cell
                    // styles to the column defaults instead.
                    rowStyle = rowStyle == 0 ? -1 : rowStyle;
                    float height = (float)defaultRowHeight;
                    if (row.htSpecified)
                    {
                        height = (float)row.ht;
                    }
                    bool hidden = row.hidden;
                    byte outlineLevel = row.outlineLevel;
                    bool collapsed = row.collapsed;
                    object lockObject;
                    // Row info calls are made one at a time under rowInfoLock. Monitor.Exit in the
                    // finally block releases the lock even when the call throws.
                    Monitor.Enter(lockObject = rowInfoLock);
                    try
                    {
                        // The IExcelXml4 path also passes customHeight but yields no rowInfo, so
                        // the cells of that row get null row info.
                        if (excelXml4 != null)
                        {
                            excelXml4.ExcelSetRowInfo(sheetIndex, rowIndex, 0, 0, rowStyle, height, hidden, outlineLevel, collapsed, row.customHeight);
                        }
                        else
                        {
                            optimizedExcel.ExcelSetRowInfo(sheetIndex, rowIndex, 0, 0, rowStyle, height, hidden, outlineLevel, collapsed, out rowInfo);
                        }
                    }
                    finally
                    {
                        Monitor.Exit(lockObject);
                    }
                }
                if (row.c != null)
                {
                    cellReader.SetRow(row.c, rowIndex, rowInfo, rowStyle);
                    cellReader.ReadCells();
                    // Slot 0 holds the count of filled cells, so an array whose cells were all
                    // skipped is not sent. Collected rows are stored with their 1-based row
                    // number.
                    if (cellReader.GetFormats() != null && cellReader.GetFormats().Length > 0 && (int)cellReader.GetFormats()[0] > 0)
                    {
                        if (collectRows)
                        {
                            formatRows.Add(new RowElement(rowIndex + 1, cellReader.GetFormats()));
                        }
                        else
                        {
                            optimizedExcel.SetRowFormat(sheet, rowIndex, cellReader.GetFormats());
                        }
                        task.SetFormatRowCount(task.GetFormatRowCount() + 1);
                        // These maximum row indexes are kept across every block this instance
                        // reads.
                        if (rowIndex > lastFormatRow)
                        {
                            lastFormatRow = rowIndex;
                        }
                    }
                    if (cellReader.GetValues() != null && cellReader.GetValues().Length > 0 && (int)cellReader.GetValues()[0] > 0)
                    {
                        if (collectRows)
                        {
                            valueRows.Add(new RowElement(rowIndex + 1, cellReader.GetValues()));
                        }
                        else
                        {
                            optimizedExcel.SetRowValue(sheet, rowIndex, cellReader.GetValues());
                        }
                        task.SetValueRowCount(task.GetValueRowCount() + 1);
                        if (rowIndex > lastValueRow)
                        {
                            lastValueRow = rowIndex;
                        }
                    }
                    if (cellReader.GetFormulas() != null && cellReader.GetFormulas().Length > 0 && (int)cellReader.GetFormulas()[0] > 0)
                    {
                        if (collectRows)
                        {
                            formulaRows.Add(new RowElement(rowIndex + 1, cellReader.GetFormulas()));
                        }
                        else
                        {
                            optimizedExcel.SetRowFormula(sheet, rowIndex, cellReader.GetFormulas());
                        }
                        task.SetFormulaRowCount(task.GetFormulaRowCount() + 1);
                        if (rowIndex > lastFormulaRow)
                        {
                            lastFormulaRow = rowIndex;
                        }
                    }
                    // SetRow makes a new list for every row, so the list stored here is not reused
                    // by the next row.
                    if (cellReader.GetSharedFormulaColumns() != null && cellReader.GetSharedFormulaColumns().Count > 0)
                    {
                        lock (sharedRowsLock)
                        {
                            sharedFormulaRows.Add(new SharedFormulaRow(rowIndex, cellReader.GetSharedFormulaColumns()));
                        }
                    }

                    // Clears the arrays and counts so the next row starts empty. Arrays already
                    // handed on keep their contents.
                    cellReader.Reset();
                }
            }
            // Only kinds that found rows are put on the task; the others stay null.
            if (collectRows)
            {
                if (formatRows.Count > 0)
                {
                    task.SetFormatRows(formatRows.ToArray());
                    formatRows = null;
                }

                if (valueRows.Count > 0)
                {
                    task.SetValueRows(valueRows.ToArray());
                    valueRows = null;
                }

                if (formulaRows.Count > 0)
                {
                    task.SetFormulaRows(formulaRows.ToArray());
                    formulaRows = null;
                }
            }
        }

        public int GetLastValueRow()
        {
            return lastValueRow;
        }

        public int GetLastFormatRow()
        {
            return lastFormatRow;
        }

        public int GetLastFormulaRow()
        {
            return lastFormulaRow;
        }

        /// <summary>
        /// Only a RowBlockTask is handled; any other task is ignored.
        /// </summary>
        public override void a(dz task)
        {
            RowBlockTask blockTask = task as RowBlockTask;
            if (blockTask != null)
            {
                ReadRows(blockTask);
            }
        }
    }
}
