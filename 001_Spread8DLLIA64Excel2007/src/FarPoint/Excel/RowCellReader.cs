/*
 * Turns the cells of one worksheet row into three sparse arrays of values, format text and formula
 * data, sending each cell through the IOptimizedExcel2 callbacks as it goes. SetRow sizes the
 * arrays from the rightmost cell of each kind, ReadCells fills them, and the getters hand them to
 * the caller; Reset clears the state before the next SetRow. In each array slot 0 holds a running
 * count, and a cell in column c sits at slot c + 1. Shared formula masters go into a hashtable
 * passed in from outside, and writes to it are locked.
 */
using System.Collections;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;
using System.Globalization;

namespace FarPoint.Excel
{
    class RowCellReader
    {
        /// <summary>
        /// Lets the default branch accept text such as " 1,234.5 " (padding, thousands separator,
        /// decimal point, exponent, sign) and parse it as 1234.5 under the invariant culture.
        /// </summary>
        const NumberStyles numberStyles = NumberStyles.Float | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowThousands;
        CT_Cell[] cells;
        object[] values;
        object[] formats;
        object[] formulas;
        IExcelRead excelRead;
        CT_Sst sharedStrings;
        short sheetIndex;
        double defaultRowHeight;
        bool dataOnly;
        bool includeFormulas;
        int rowIndex;
        int rowStyle;
        System.Collections.Generic.Dictionary<int, int> columnStyles;
        object sheet;
        /// <summary>
        /// Running totals written into slot 0 of each array. They keep adding across SetRow calls
        /// until Reset sets them back to zero.
        /// </summary>
        int valueCount = 0;
        int formatCount = 0;
        int formulaCount = 0;
        /// <summary>
        /// Columns of this row whose shared formula came back as a uint. Every SetRow makes a fresh
        /// list.
        /// </summary>
        System.Collections.Generic.List<int> sharedFormulaColumns;
        Hashtable sharedFormulas;
        object rowInfo;

        public System.Collections.Generic.List<int> GetSharedFormulaColumns()
        {
            return sharedFormulaColumns;
        }

        public object[] GetFormulas()
        {
            return formulas;
        }

        public int GetFormatCount()
        {
            return formatCount;
        }

        public int GetValueCount()
        {
            return valueCount;
        }

        public object[] GetValues()
        {
            return values;
        }

        public object[] GetFormats()
        {
            return formats;
        }

        public RowCellReader(IExcelRead excelRead, CT_Sst sharedStrings, short sheetIndex, double defaultRowHeight, bool dataOnly, bool includeFormulas, System.Collections.Generic.Dictionary<int, int> columnStyles, object sheet, Hashtable sharedFormulas)
        {
            this.excelRead = excelRead;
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
        /// Needed between rows because AllocateArrays only assigns an array when it finds a length.
        /// Without this, a row lacking formulas would keep the previous row's formulas array and
        /// the counts would keep growing. Dropping the references instead of reusing the arrays
        /// leaves arrays already handed out untouched.
        /// </summary>
        public void Reset()
        {
            formats = null;
            values = null;
            formulas = null;
            sharedFormulaColumns = null;
            cells = null;
            valueCount = 0;
            formatCount = 0;
            formulaCount = 0;
        }

        /// <summary>
        /// Must be called before ReadCells. A rowStyle of -1 means the row has no style of its own,
        /// so cell styles are compared to the column defaults instead.
        /// </summary>
        public void SetRow(CT_Cell[] cells, int rowIndex, object rowInfo, int rowStyle)
        {
            this.cells = cells;
            this.rowIndex = rowIndex;
            this.rowStyle = rowStyle;
            this.rowInfo = rowInfo;
            sharedFormulaColumns = new System.Collections.Generic.List<int>();
            AllocateArrays();
        }

        /// <summary>
        /// Walks the cells from last to first and takes the first match of each kind as the widest
        /// column its array must hold, stopping once all three are known. The length is column + 2
        /// to leave slot 0 for the count: a last value in column 4 gives an array of 6, with column
        /// 4 at slot 5. A kind with no match gets no array.
        /// </summary>
        void AllocateArrays()
        {
            int count = cells.Length;
            int valueLength, formatLength, formulaLength;
            valueLength = -1;
            formatLength = -1;
            formulaLength = -1;
            bool valuesFound = false;
            // With dataOnly no formats are read, and formulas are read only when includeFormulas
            // is set. Those kinds therefore start as already found and never get arrays.
            bool formatsFound = dataOnly, formulasFound = dataOnly && !includeFormulas;
            int column = -1;
            for (int index = count - 1; index > -1; index--)
            {
                CT_Cell cell = cells[index];
                column = cell.ColumnIndex;

                // Presence is judged on the raw v text, so a shared string whose table entry is
                // empty still sizes the array. ReadCells then writes nothing for it, and the count
                // can stay 0.
                if (!valuesFound && !string.IsNullOrEmpty(cell.v))
                {
                    valueLength = column + 2;
                    valuesFound = true;
                }

                if (!formatsFound && cell.s != 0)
                {
                    // A style equal to the row's style, or, when the row has none, to the column's
                    // default style, adds no format of its own, so it does not widen the array.
                    bool enableFormatting = true;
                    if (rowStyle != -1)
                    {
                        if (cell.s == rowStyle)
                        {
                            enableFormatting = false;
                        }
                    }
                    else
                    {
                        int defStyle;
                        if (columnStyles != null && columnStyles.TryGetValue(column, out defStyle) && defStyle == cell.s)
                        {
                            enableFormatting = false;
                        }
                    }

                    if (enableFormatting)
                    {
                        formatLength = column + 2;
                        formatsFound = true;
                    }
                }



                if (!formulasFound && cell.f != null)
                {
                    formulaLength = column + 2;
                    formulasFound = true;
                }

                if (valuesFound && formatsFound && formulasFound)
                {
                    break;
                }
            }

            if (valueLength > 0)
            {
                values = new object[valueLength];
            }

            if (formatLength > 0)
            {
                formats = new object[formatLength];
            }

            if (formulaLength > 0)
            {
                formulas = new object[formulaLength];
            }
        }

        /// <summary>
        /// Requires SetRow first. For each cell it resolves the column, sends a format when one is
        /// due, turns the raw text into a typed value by cell type, passes that value to
        /// ExcelSetCellValue and then handles any formula. At the end it writes the counts into
        /// slot 0 of each array that exists.
        /// </summary>
        public void ReadCells()
        {
            // cells
            int column = -1;
            int style = 0;
            IExcelXMlOptimized xmlOptimized = excelRead as IExcelXMlOptimized;
            IOptimizedExcel2 optimizedExcel = excelRead as IOptimizedExcel2;
            IExcelXml2 excelXml2 = excelRead as IExcelXml2;
            int newValues = 0;
            int newFormats = 0;
            int newFormulas = 0;
            int count = cells.Length;
            for (int index = 0; index < count; index++)
            {
                CT_Cell cell = cells[index];
                // A cell without a column index follows the previous cell. Because column starts
                // at -1, a first cell without an index lands in column 0.
                if (cell.ColumnIndex >= 0)
                {
                    column = cell.ColumnIndex;
                }
                else
                {
                    column++;
                }
                int arrayIndex = column + 1;
                object format = null;
                bool applyFormat;
                int columnStyle;
                string formatText;
                if (!dataOnly)
                {
                    style = (int)cell.s;
                    // Formats are sent only when the reader also implements IExcelXMlOptimized and
                    // the style is not 0. The skip rules are the same ones AllocateArrays uses to
                    // size the array.
                    if (xmlOptimized != null && style > 0)
                    {
                        applyFormat = true;
                        if (rowStyle != -1)
                        {
                            if (style == rowStyle)
                            {
                                applyFormat = false;
                            }
                        }
                        else if (columnStyles != null && columnStyles.TryGetValue(column, out columnStyle) && columnStyle == style)
                        {
                            applyFormat = false;
                        }

                        if (applyFormat)
                        {
                            // The format object is kept for ExcelSetCellValue below, while only
                            // the text goes into the array.
                            optimizedExcel.ExcelSetCellFormat(sheet, rowIndex, column, style, out format, out formatText);
                            formats[arrayIndex] = formatText;
                            newFormats++;
                        }
                    }
                }

                bool isNumber = false;
                ST_CellType cellType = cell.t;
                int stringIndex;
                string text;
                CT_Rst[] items;
                CT_Rst item;
                object value;
                switch (cellType)
                {
                    // For a shared string, v is an index into the shared string table, and an item
                    // with empty t text is rebuilt by joining the t of its rich text runs. A
                    // missing table or item list, an index that doesn't parse, or one outside 0 to
                    // count - 1 falls back to the raw v text.
                    case ST_CellType.s:
                        stringIndex = 0;
                        text = cell.v;
                        CT_RElt[] runs;
                        int runCount, runIndex;
                        if (sharedStrings != null)
                        {
                            items = sharedStrings.si;
                            if (items != null)
                            {
                                if (int.TryParse(text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out stringIndex))
                                {
                                    if (stringIndex < items.Length && stringIndex >= 0)
                                    {
                                        item = sharedStrings.si[stringIndex];
                                        if (string.IsNullOrEmpty(item.t.Value))
                                        {
                                            value = string.Empty;
                                            runs = item.r;
                                            if (runs != null)
                                            {
                                                for (runIndex = 0, runCount = runs.Length; runIndex < runCount; runIndex++)
                                                {
                                                    value = string.Concat(value, runs[runIndex].t);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            value = item.t.Value;
                                        }
                                    }
                                    else
                                    {
                                        value = text;
                                    }
                                }
                                else
                                {
                                    value = text;
                                }
                            }
                            else
                            {
                                value = text;
                            }
                        }
                        else
                        {
                            value = text;
                        }
                        value = ExcelXMLHelpers.e(value as string);
                        break;
                    case ST_CellType.b:
                        int boolValue;
                        // Any integer other than 0 is true, for example "1" or "5". Text that is
                        // not an integer is kept as it is.
                        if (int.TryParse(cell.v, out boolValue))
                        {
                            value = boolValue == 0 ? false : true;
                        }
                        else
                        {
                            value = cell.v;
                        }
                        break;
                    case ST_CellType.inlineStr:
                        value = ExcelXMLHelpers.e(cell.@is.t.Value);
                        break;
                    case ST_CellType.str:
                        value = ExcelXMLHelpers.e(cell.v);
                        break;
                    case ST_CellType.e:
                        // Error text is mapped through GetErrorValue only when the reader
                        // implements IExcelXml2.
                        if (excelXml2 != null)
                        {
                            value = excelXml2.GetErrorValue(cell.v);
                        }
                        else
                        {
                            value = cell.v;
                        }
                        break;
                    // Untyped and numeric cells: text that parses under numberStyles becomes a
                    // double flagged as a number, and anything else stays a string.
                    default:
                        double number = -1;
                        text = cell.v;
                        if (double.TryParse(text, numberStyles, NumberFormatInfo.InvariantInfo, out number))
                        {
                            value = number;
                            isNumber = true;
                        }
                        else
                        {
                            value = text;
                        }
                        break;
                }
                if (value != null)
                {
                    // Null values and empty strings are skipped, so such cells neither call
                    // ExcelSetCellValue nor add to the value count.
                    if (!(value is string) || !string.IsNullOrEmpty((string)value))
                    {
                        object cellValue;
                        optimizedExcel.ExcelSetCellValue(sheet, rowIndex, column, value, format, rowInfo, isNumber, out cellValue);
                        values[arrayIndex] = cellValue;
                        newValues++;
                    }
                }
                // As in AllocateArrays, with dataOnly formulas are read only when includeFormulas
                // is set.
                if (dataOnly && !includeFormulas)
                {
                    continue;
                }
                CT_CellFormula formula = cell.f;
                if (formula != null)
                {
                    // A formula counts as shared only when its type is shared and its si is given.
                    bool isShared = formula.t == ST_CellFormulaType.shared && formula.siSpecified;
                    object formulaData, formulaValue;
                    optimizedExcel.ExcelSetCellFormula(sheetIndex, rowIndex, column, formula.Value, isShared, formula.si, out formulaData, out formulaValue);
                    // A computed formula value replaces the cell's value. It adds to the count
                    // only when the slot was still empty, so each cell is counted once.
                    if (formulaValue != null)
                    {
                        if (values[arrayIndex] == null)
                        {
                            newValues++;
                        }
                        values[arrayIndex] = formulaValue;
                    }
                    if (formulaData != null)
                    {
                        formulas[column + 1] = formulaData;
                        newFormulas++;
                        // Shared formula data that comes back as a uint is recorded by column for
                        // the caller, and any other data is registered under its si. Hashtable.Add
                        // throws ArgumentException if that si is already a key, and the lock
                        // guards the table passed in from outside.
                        if (isShared)
                        {
                            if (formulaData is uint)
                            {
                                sharedFormulaColumns.Add(column);
                            }
                            else
                            {
                                lock (sharedFormulas)
                                {
                                    sharedFormulas.Add(formula.si, formulaData);
                                }
                            }
                        }
                    }
                }
            }
            valueCount += newValues;
            formatCount += newFormats;
            formulaCount += newFormulas;

            // Slot 0 carries the running count. SheetRowReader acts on a row's array only when
            // that count is above 0.
            if (values != null && values.Length > 0)
            {
                values[0] = valueCount;
            }

            if (formats != null && formats.Length > 0)
            {
                formats[0] = formatCount;
            }

            if (formulas != null && formulas.Length > 0)
            {
                formulas[0] = formulaCount;
            }
        }
    }
}
