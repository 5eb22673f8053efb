/*
 * Reads an Office Open XML workbook package and replays its content as a sequence of calls on an
 * IExcelRead reader. Read loads the package, keeps the worksheets (and, when the whole workbook
 * goes to a reader with a chart reader, the chart sheets), and builds a targets array that maps
 * each position in workbook.sheets to the reader's sheet index, or -1 for a sheet not read. The
 * workbook view, sheet additions, settings and defined names go first, all translated through
 * targets. Then ReadSheet handles each sheet: dimensions, view, sizes, columns, rows, cells,
 * merges, printing, protection, comments and drawing. Extent, ReadRows and ReadCells place rows
 * and cells the same way: at their explicit position, or one past the previous one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;
using DML = FarPoint.Excel.EntityClassLibrary.DrawingML;

namespace FarPoint.Excel
{
    internal partial class ExcelXMLFile
    {
        /// <summary>
        /// The prefix joined with a final word ("worksheet", "chartsheet", "theme", "styles",
        /// "sharedStrings", "comments") and compared with a PackageItem's ContentType.
        /// </summary>
        private const string RelationshipBase = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";
        /// <summary>The maximum digit width, in pixels, of the default font (Calibri 11 at 96 dpi), for column widths (ECMA-376 18.3.1.13).</summary>
        private const double MaxDigitWidth = 7.0;
        /// <summary>
        /// Dividing pixels by this converts them to points: 64 px / (96/72) = 48 pt.
        /// </summary>
        private const double PixelsPerPoint = 96.0 / 72.0;

        /// <summary>
        /// Reads an .xlsx into <paramref name="reader"/>: every sheet, or only the Excel sheet
        /// <paramref name="excelSheetIndex"/> (-1: all), which then becomes the reader's sheet 0. Given
        /// <paramref name="sheetNames"/>, it only lists the names of the sheets there. With
        /// <paramref name="checkOnly"/> it only tells whether the source is a zip package with a workbook part.
        /// False: not an .xlsx. The reader's <see cref="IExcelBiffRead.Finish"/> ends a read.
        /// </summary>
        public bool Read(IExcelRead reader, string fileName, Stream stream, int excelSheetIndex, ArrayList sheetNames, bool checkOnly, ExcelOpenFlags openFlags)
        {
            // Nothing is sent to the reader before the package loads and its workbook part is
            // found, so a false return leaves the reader untouched.
            if (!this.LoadPackage(fileName, stream))
                return false;
            string workbookPart = this.WorkbookPartName();
            if (workbookPart == null)
                return false;
            if (checkOnly)
                return true;
            // The package relationships locate the workbook's item by part name; its relationships
            // then resolve sheet ids and the theme, styles and shared strings parts.
            CT_Workbook workbook = this.parts.Read<CT_Workbook>(workbookPart);
            PackageItem workbookItem = PackageRelationships.ReadRelationships(this.parts).GetByPartName(workbookPart);
            if (workbook == null || workbook.sheets == null || workbookItem == null)
                return false;
            // the worksheets; the chart sheets too when the whole workbook is read by a reader with a chart reader, which
            // places their charts (without one they hold nothing to read and are left out, as the BIFF reader does; one
            // sheet read, or a list of names, counts the worksheets only); the other kinds are left out.
            bool chartSheets = sheetNames == null && excelSheetIndex == -1 && reader != null && reader.ExcelChartReader != null;
            // Workbook order is kept, so excelSheetIndex counts kept sheets only: with sheets
            // [worksheet, chartsheet, worksheet] and no chart sheets, index 1 is the third sheet
            // of the workbook.
            var worksheets = new List<CT_Sheet>();
            foreach (CT_Sheet sheet in workbook.sheets)
            {
                // A sheet whose relationship id resolves to no item is left out.
                PackageItem sheetItem = workbookItem.GetById(sheet.id);
                if (sheetItem != null && (sheetItem.ContentType == RelationshipBase + "worksheet" || (chartSheets && sheetItem.ContentType == RelationshipBase + "chartsheet")))
                    worksheets.Add(sheet);
            }
            // This branch returns before the reader is used, so the reader may be null when only
            // the names are wanted.
            if (sheetNames != null)
            {
                foreach (CT_Sheet sheet in worksheets)
                    sheetNames.Add(sheet.name);
                return true;
            }
            if (reader == null || excelSheetIndex >= worksheets.Count)
                return false;
            // DataOnly skips styles, views, sizes, formats and everything after the cell values;
            // the theme and shared strings are still read.
            bool dataOnly = (openFlags & ExcelOpenFlags.DataOnly) == ExcelOpenFlags.DataOnly;

            // The first reader call once a read goes ahead; styles and all sheet data follow it.
            reader.ExcelXML();
            // The theme is read even under DataOnly, because chart sheet drawings below are read
            // under that flag too.
            DML.CT_OfficeStyleSheet theme = this.Part<DML.CT_OfficeStyleSheet>(workbookItem, "theme");
            CT_Stylesheet styles = null;
            if (!dataOnly)
            {
                styles = this.Part<CT_Stylesheet>(workbookItem, "styles");
                if (styles != null)
                    ExcelXMLIO.GetExcelXMLStyle(reader, styles, theme);
            }
            CT_Sst sharedStrings = this.Part<CT_Sst>(workbookItem, "sharedStrings");

            // the reader's index of each sheet of the workbook read (-1: not read)
            var read = new List<KeyValuePair<short, CT_Sheet>>();
            // Example: sheets [Data, Chart1 (not kept), Sum] with index -1 give targets [0, -1, 1]
            // and read [(0, Data), (1, Sum)]; with index 1 they give targets [-1, -1, 0] and read
            // [(0, Sum)].
            var targets = new int[workbook.sheets.Length];
            for (int i = 0; i < workbook.sheets.Length; i++)
            {
                int worksheet = worksheets.IndexOf(workbook.sheets[i]);
                targets[i] = worksheet == -1 || (excelSheetIndex != -1 && worksheet != excelSheetIndex) ? -1 : read.Count;
                if (targets[i] != -1)
                    read.Add(new KeyValuePair<short, CT_Sheet>((short) targets[i], workbook.sheets[i]));
            }
            // Sent before any sheet is added; the summary below gives the reason.
            ReadWorkbookView(reader, workbook, targets);
            // the sheets first, so that the settings, names and formulas can refer to any of them
            foreach (KeyValuePair<short, CT_Sheet> sheet in read)
            {
                // Sheets are added in read order, so the n-th added sheet is the reader's sheet n,
                // which is the Key used in every later call. The state enum goes over as its
                // numeric value.
                reader.ExcelAddSheet(sheet.Value.name, (byte) sheet.Value.state);
                reader.ExcelSetVisible(sheet.Key, sheet.Value.state == ST_SheetState.visible);
            }
            // Settings and names follow the additions, so names local to a sheet refer to a sheet
            // the reader already has.
            ReadWorkbookSettings(reader, workbook, targets);
            ReadDefinedNames(reader, workbook, targets);
            foreach (KeyValuePair<short, CT_Sheet> sheet in read)
            {
                PackageItem sheetItem = workbookItem.GetById(sheet.Value.id);
                // A chart sheet appears in read only when chartSheets was true above.
                if (sheetItem.ContentType == RelationshipBase + "chartsheet")
                {
                    CT_Chartsheet chartsheet = this.parts.Read<CT_Chartsheet>(sheetItem.PartName);
                    bool selected = false;
                    if (!dataOnly)
                        ChartsheetXmlReader.ReadChartsheet(reader, chartsheet, styles, theme, sheet.Key, sheetItem, ref selected, openFlags);
                    // The chart sheet's drawing is read whether or not DataOnly is set.
                    ChartsheetXmlReader.ReadChartsheetDrawing(reader, chartsheet, theme, sheet.Key, sheetItem, this.parts, openFlags);
                    continue;
                }
                // A worksheet part that does not deserialize is skipped; its sheet stays added but
                // empty.
                CT_Worksheet worksheet = this.parts.Read<CT_Worksheet>(sheetItem.PartName);
                if (worksheet == null)
                    continue;
                this.ReadSheet(reader, sheet.Key, worksheet, sheetItem, sharedStrings, theme, openFlags);
            }
            // Finish is called only on this path; every earlier false return ends without it.
            reader.Finish();
            return true;
        }

        /// <summary>The part the item relates to by a relationship of that type (the last word of its URI), deserialized.</summary>
        private T Part<T>(PackageItem item, string relationship) where T : class
        {
            // A null item or no relationship of that type gives null; only the first relationship
            // of the type is used, and callers check for null.
            PackageItem part = item == null ? null : item.GetFirstByContentType(RelationshipBase + relationship);
            return part == null ? null : this.parts.Read<T>(part.PartName);
        }

        /// <summary>
        /// 1904 dates, calculation (mode, iteration, reference style).
        /// </summary>
        private static void ReadWorkbookSettings(IExcelRead reader, CT_Workbook workbook, int[] targets)
        {
            if (workbook.workbookPr != null)
                reader.ExcelSet1904(workbook.workbookPr.date1904);
            CT_CalcPr calc = workbook.calcPr;
            if (calc != null)
            {
                // Manual calculation maps to 0, any other mode to 1; the leading 0 argument is the
                // same in each of these calls.
                reader.ExcelSetCalcMode(0, (short) (calc.calcMode == ST_CalcMode.manual ? 0 : 1));
                reader.ExcelSetIteration(0, (short) (calc.iterate ? 1 : 0));
                reader.ExcelSetCalcCount(0, (int) calc.iterateCount);
                reader.ExcelSetDelta(0, calc.iterateDelta);
                // A1 references map to 1, R1C1 to 0.
                reader.ExcelSetRefMode(0, calc.refMode == ST_RefMode.A1 ? 1 : 0);
            }
        }

        /// <summary>The first workbook view (tabs, scroll bars; a sheet not read is not the active or first one); before the sheets, as in BIFF,
        /// so that the adapter activates the active one as it is added.</summary>
        private static void ReadWorkbookView(IExcelRead reader, CT_Workbook workbook, int[] targets)
        {
            if (workbook.bookViews != null && workbook.bookViews.Length > 0)
            {
                CT_BookView view = workbook.bookViews[0];
                // The tab indices are positions in workbook.sheets and are mapped through targets.
                // A sheet not read (-1) or an index past the end becomes 0: with targets [0, -1,
                // 1], activeTab 2 gives 1 and activeTab 1 gives 0.
                int active = view.activeTab < targets.Length ? Math.Max(0, targets[view.activeTab]) : 0;
                int first = view.firstSheet < targets.Length ? Math.Max(0, targets[view.firstSheet]) : 0;
                reader.ExcelSetTabs(view.showSheetTabs, active, first, active, (int) view.tabRatio);
                reader.ExcelSetScroll(view.showHorizontalScroll, view.showVerticalScroll);
            }
        }

        /// <summary>
        /// The defined names: three parallel lists (the sheet index, -1 for a workbook name; the name; its formula).
        /// The names local to a sheet not read are left out.
        /// </summary>
        private static void ReadDefinedNames(IExcelRead reader, CT_Workbook workbook, int[] targets)
        {
            // With no defined names the reader gets no call at all.
            if (workbook.definedNames == null || workbook.definedNames.Length == 0)
                return;
            var sheets = new ArrayList();
            var names = new ArrayList();
            var definitions = new ArrayList();
            foreach (CT_DefinedName name in workbook.definedNames)
            {
                // Names with no text are skipped.
                if (name == null || string.IsNullOrEmpty(name.name))
                    continue;
                int sheet = -1;
                if (name.localSheetIdSpecified)
                {
                    // A name local to a sheet is moved to that sheet's reader index; with targets
                    // [0, -1, 1], localSheetId 2 gives 1, while localSheetId 1 or any id past the
                    // end drops the name.
                    sheet = name.localSheetId < targets.Length ? targets[name.localSheetId] : -1;
                    if (sheet == -1)
                        continue;
                }
                // The three lists are filled together, so entry i of each describes the same name.
                sheets.Add(sheet);
                names.Add(name.name);
                definitions.Add(name.Value);
            }
            // The reader is called only if at least one name is left after the filtering.
            if (names.Count > 0)
                reader.ExcelSetCustomNames(sheets, names, definitions);
        }

        private void ReadSheet(IExcelRead reader, short sheet, CT_Worksheet worksheet, PackageItem sheetItem, CT_Sst sharedStrings, DML.CT_OfficeStyleSheet theme, ExcelOpenFlags openFlags)
        {
            bool dataOnly = (openFlags & ExcelOpenFlags.DataOnly) == ExcelOpenFlags.DataOnly;
            int rowCount, columnCount;
            // Extent widens the stored dimension to every row, cell and merge, so the dimensions
            // cover data beyond a stale dimension element.
            Extent(worksheet, out rowCount, out columnCount);
            // The column count is capped at short.MaxValue for the short parameter; the row count
            // goes over as an int.
            reader.ExcelSetDimensions(sheet, 0, rowCount, 0, (short) Math.Min(columnCount, short.MaxValue));
            if (!dataOnly)
            {
                // Views, default sizes, columns and rows carry only formatting and are all skipped
                // under DataOnly.
                ReadViews(reader, sheet, worksheet);
                // the default sizes before the columns and the rows, which compare against them
                double defaultRowHeight = ReadDefaultSizes(reader, sheet, worksheet.sheetFormatPr);
                // ReadColumns and ReadRows run after the default sizes; ReadRows compares each row
                // height with the default row height returned by ReadDefaultSizes.
                ReadColumns(reader, sheet, worksheet.cols);
                ReadRows(reader, sheet, worksheet.sheetData, defaultRowHeight);
            }
            // Cell values and formulas are read in both modes; ReadCells itself leaves out the
            // cell formats under DataOnly.
            ReadCells(reader, sheet, worksheet.sheetData, sharedStrings, dataOnly);
            // Under DataOnly the merges, printing, protection, comments and drawings are all left
            // out.
            if (dataOnly)
                return;
            if (worksheet.mergeCells != null && worksheet.mergeCells.mergeCell != null)
            {
                foreach (CT_MergeCell merge in worksheet.mergeCells.mergeCell)
                {
                    int r1 = 0, c1 = 0, r2 = 0, c2 = 0;
                    // The parse gives start row, start column, end row and end column in that
                    // order, while the reader takes both rows first and then both columns.
                    ExcelXMLHelpers.GetCellRange(merge.@ref, ref r1, ref c1, ref r2, ref c2);
                    reader.ExcelSetMergeCells(sheet, r1, r2, c1, c2);
                }
            }
            ReadPrinting(reader, sheet, worksheet);
            // Protection is sent only when it is on; an unprotected sheet gets no call.
            if (IsProtected(worksheet.sheetProtection))
                reader.ExcelSetProtect(sheet, true);
            this.ReadComments(reader, sheet, worksheet, sheetItem, theme, openFlags);
            // pictures and shapes to the reader's ExcelSetShapes, charts to its chart reader
            PackageItem drawingPart = worksheet.drawing == null ? null : sheetItem.GetById(worksheet.drawing.id);
            if (drawingPart != null)
                DrawingPartHelper.ReadDrawing(reader, theme, sheet, drawingPart, this.parts, openFlags);
        }

        /// <summary>The rows and columns the sheet uses: its dimension, widened to every cell and merge in it.</summary>
        private static void Extent(CT_Worksheet worksheet, out int rowCount, out int columnCount)
        {
            // With no dimension, rows or merges both counts stay 0; the later steps can only raise
            // them.
            rowCount = 0;
            columnCount = 0;
            int r1 = 0, c1 = 0, r2 = -1, c2 = -1;
            if (worksheet.dimension != null && !string.IsNullOrEmpty(worksheet.dimension.@ref))
            {
                ExcelXMLHelpers.GetCellRange(worksheet.dimension.@ref, ref r1, ref c1, ref r2, ref c2);
                // The parse result is zero-based, the same convention the row loop below uses
                // (rowIndex = r - 1, count = rowIndex + 1), so the end index plus one is a count.
                rowCount = r2 + 1;
                columnCount = c2 + 1;
            }
            if (worksheet.sheetData != null)
            {
                int rowIndex = -1;
                foreach (CT_Row row in worksheet.sheetData)
                {
                    // A row with r="5" has index 4 and makes the count at least 5; an unnumbered
                    // row after it takes index 5.
                    rowIndex = row.rSpecified ? (int) row.r - 1 : rowIndex + 1;
                    rowCount = Math.Max(rowCount, rowIndex + 1);
                    if (row.c == null)
                        continue;
                    int column = -1;
                    foreach (CT_Cell cell in row.c)
                    {
                        // A negative ColumnIndex means the cell has no position of its own, so it
                        // follows the previous cell; starting from -1, the first such cell in a
                        // row is column 0.
                        column = cell.ColumnIndex >= 0 ? cell.ColumnIndex : column + 1;
                        columnCount = Math.Max(columnCount, column + 1);
                    }
                }
            }
            if (worksheet.mergeCells != null && worksheet.mergeCells.mergeCell != null)
            {
                foreach (CT_MergeCell merge in worksheet.mergeCells.mergeCell)
                {
                    // Only the end of each merge widens the extent; its start always lies within
                    // it.
                    ExcelXMLHelpers.GetCellRange(merge.@ref, ref r1, ref c1, ref r2, ref c2);
                    rowCount = Math.Max(rowCount, r2 + 1);
                    columnCount = Math.Max(columnCount, c2 + 1);
                }
            }
        }

        /// <summary>The first sheet view: what it shows, zoom, grid colour, the (frozen) panes and the selection.</summary>
        private static void ReadViews(IExcelRead reader, short sheet, CT_Worksheet worksheet)
        {
            if (worksheet.sheetViews == null || worksheet.sheetViews.sheetView == null || worksheet.sheetViews.sheetView.Length == 0)
                return;
            CT_SheetView view = worksheet.sheetViews.sheetView[0];
            reader.ExcelSetDisplayElements(sheet, view.showFormulas, view.showZeros, view.showGridLines, view.showRowColHeaders, view.rightToLeft);
            // A zoomScale of 0 sends no zoom call; 150 becomes 1.5.
            if (view.zoomScale != 0)
                reader.ExcelSetZoom(sheet, view.zoomScale / 100f);
            // The grid colour is sent only when the view does not use the default one, as a
            // palette index looked up in the BIFF8 palette.
            if (!view.defaultGridColor)
                reader.ExcelSetRowColGridColor(sheet, Biff8Palette.GetColor((int) view.colorId));
            int topRow = 0, leftColumn = 0;
            if (!string.IsNullOrEmpty(view.topLeftCell))
                ExcelXMLHelpers.GetCellCoords(view.topLeftCell, ref topRow, ref leftColumn);
            CT_Pane pane = view.pane;
            // A pane in the frozen or frozenSplit state counts as frozen; a split pane or no pane
            // does not.
            bool frozen = pane != null && pane.state != ST_PaneState.split;
            // Readers that also implement IExcelBiffRead5 get the frozen flag with the top-left
            // cell; others get the overload without it.
            var topLeft = reader as IExcelBiffRead5;
            if (topLeft != null)
                topLeft.ExcelSetTopLeft(sheet, frozen, topRow, leftColumn);
            else
                reader.ExcelSetTopLeft(sheet, topRow, leftColumn);
            if (pane != null)
            {
                int paneTop = 0, paneLeft = 0;
                if (!string.IsNullOrEmpty(pane.topLeftCell))
                    ExcelXMLHelpers.GetCellCoords(pane.topLeftCell, ref paneTop, ref paneLeft);
                // The split sizes and the active pane go over as integers cast from the stored
                // values.
                reader.ExcelSetPane(sheet, (int) pane.xSplit, (int) pane.ySplit, paneTop, paneLeft, (int) pane.activePane, frozen);
            }
            if (view.selection == null)
                return;
            foreach (CT_Selection selection in view.selection)
            {
                int activeRow = 0, activeColumn = 0;
                if (!string.IsNullOrEmpty(selection.activeCell))
                    ExcelXMLHelpers.GetCellCoords(selection.activeCell, ref activeRow, ref activeColumn);
                ArrayList rowFirst = new ArrayList(), rowLast = new ArrayList(), colFirst = new ArrayList(), colLast = new ArrayList();
                // sqref is a space-separated list of ranges; "A1:B2 D4" gives two entries in each
                // of the four parallel lists, and a missing sqref gives none.
                foreach (string range in (selection.sqref ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int r1 = 0, c1 = 0, r2 = 0, c2 = 0;
                    ExcelXMLHelpers.GetCellRange(range, ref r1, ref c1, ref r2, ref c2);
                    rowFirst.Add(r1);
                    rowLast.Add(r2);
                    colFirst.Add(c1);
                    colLast.Add(c2);
                }
                // One reader call per selection element of the view, each with its pane, its
                // active cell and its range count.
                reader.ExcelSetSelection(sheet, (byte) selection.pane, activeRow, activeColumn, rowFirst.Count, rowFirst, rowLast, colFirst, colLast);
            }
        }

        /// <summary>The default column width (points) and row height (points); returns the row height.</summary>
        private static double ReadDefaultSizes(IExcelRead reader, short sheet, CT_SheetFormatPr format)
        {
            // The default width is taken from defaultColWidth when given; otherwise it is
            // baseColWidth digits plus 5 pixels of padding, and 8 digits when there is no format
            // element: 8 × 7 + 5 = 61 px, which becomes 45.75 pt.
            double pixels = format != null && format.defaultColWidthSpecified
                ? ColumnPixels(format.defaultColWidth)
                : (format == null ? 8 : format.baseColWidth) * MaxDigitWidth + 5.0;
            // With no format element the default row height is 15 points.
            double rowHeight = format == null ? 15.0 : format.defaultRowHeight;
            reader.ExcelSetDefColWidth(sheet, pixels / PixelsPerPoint);
            reader.ExcelSetDefaultRowHeight(sheet, rowHeight);
            return rowHeight;
        }

        /// <summary>The width in pixels of a column width in characters (ECMA-376 18.3.1.13).</summary>
        private static double ColumnPixels(double width)
        {
            // Example: a width of 8.43 gives (2158.08 + 18) / 256 × 7 = 59.50, truncated to 59 px.
            return Math.Truncate((256.0 * width + Math.Truncate(128.0 / MaxDigitWidth)) / 256.0 * MaxDigitWidth);
        }

        /// <summary>Column widths (pixels, -1 for the default), styles, hidden columns and outlines.</summary>
        private static void ReadColumns(IExcelRead reader, short sheet, CT_Col[] columns)
        {
            if (columns == null)
                return;
            foreach (CT_Col column in columns)
            {
                // min and max are 1-based in the file and the reader gets 0-based columns; -1
                // marks a column without its own width.
                double width = column.widthSpecified ? ColumnPixels(column.width) : -1;
                reader.ExcelSetColInfo(sheet, (int) column.min - 1, (int) column.max - 1, (int) column.style, width, column.hidden, column.outlineLevel, column.collapsed, false);
            }
        }

        /// <summary>Row heights (points, -1 for the default), row styles (-1: none), hidden rows and outlines.</summary>
        private static void ReadRows(IExcelRead reader, short sheet, CT_Row[] rows, double defaultRowHeight)
        {
            if (rows == null)
                return;
            int rowIndex = -1;
            foreach (CT_Row row in rows)
            {
                rowIndex = row.rSpecified ? (int) row.r - 1 : rowIndex + 1;
                // A row's style counts only when customFormat is set; otherwise -1.
                int style = row.customFormat ? (int) row.s : -1;
                // A height counts when it is flagged custom or differs from the default: with a
                // default of 15, ht 15 gives -1 and ht 20 gives 20.
                double height = row.htSpecified && (row.customHeight || row.ht != defaultRowHeight) ? row.ht : -1;
                // A row with nothing to set sends no call, but its index was already taken above,
                // so the unnumbered rows after it still count it.
                if (style == -1 && height == -1 && !row.hidden && row.outlineLevel == 0)
                    continue;
                reader.ExcelSetRowInfo(sheet, rowIndex, 0, 0, style, height, row.hidden, row.outlineLevel, row.collapsed);
            }
        }

        /// <summary>
        /// Each cell: its style, its value (number, text, shared text, boolean, error) and its formula; then the shared
        /// formulas, each once with the cells that share it (after the cell that holds it).
        /// </summary>
        private static void ReadCells(IExcelRead reader, short sheet, CT_Row[] rows, CT_Sst sharedStrings, bool dataOnly)
        {
            if (rows == null)
                return;
            // sharedFormulas maps a shared index to its master cell {row, column, text};
            // sharedCells maps the same index to the other cells that use it.
            var sharedFormulas = new Dictionary<uint, object[]>();
            var sharedCells = new Dictionary<uint, ArrayList>();
            // The reader's IExcelXml2 side, if it has one, turns error text into the reader's
            // error value.
            var errors = reader as IExcelXml2;
            int rowIndex = -1;
            foreach (CT_Row row in rows)
            {
                rowIndex = row.rSpecified ? (int) row.r - 1 : rowIndex + 1;
                if (row.c == null)
                    continue;
                int column = -1;
                foreach (CT_Cell cell in row.c)
                {
                    column = cell.ColumnIndex >= 0 ? cell.ColumnIndex : column + 1;
                    // Style index 0 is not sent, so only cells with another style get a format
                    // call.
                    if (!dataOnly && cell.s != 0)
                        reader.ExcelSetCellFormat(sheet, rowIndex, column, (int) cell.s);
                    object value = CellValue(cell, sharedStrings, errors);
                    if (value != null)
                        reader.ExcelSetCellValue(sheet, rowIndex, column, value);
                    CT_CellFormula formula = cell.f;
                    if (formula == null)
                        continue;
                    // A shared formula without an index falls through to the else branch and is
                    // read as an ordinary formula if it has text.
                    if (formula.t == ST_CellFormulaType.shared && formula.siSpecified)
                    {
                        // The first cell with text for an index becomes the master and its formula
                        // is sent at once; later cells with that index, and cells with no text,
                        // join the list.
                        if (!string.IsNullOrEmpty(formula.Value) && !sharedFormulas.ContainsKey(formula.si))
                        {
                            sharedFormulas[formula.si] = new object[] { rowIndex, column, formula.Value };
                            reader.ExcelSetCellFormula(sheet, rowIndex, column, formula.Value);
                        }
                        else
                        {
                            ArrayList cells;
                            if (!sharedCells.TryGetValue(formula.si, out cells))
                                sharedCells[formula.si] = cells = new ArrayList();
                            cells.Add(new object[] { rowIndex, column });
                        }
                    }
                    else if (!string.IsNullOrEmpty(formula.Value))
                    {
                        reader.ExcelSetCellFormula(sheet, rowIndex, column, formula.Value);
                    }
                }
            }
            // Example: B2 holds si 0 with "A1*2", and B3 and B4 hold si 0 with no text, so the
            // master (1, 1, "A1*2") is sent again with [(2, 1), (3, 1)]. An index with cells but
            // no master sends nothing, and a master with no other cells gets no second call.
            foreach (KeyValuePair<uint, ArrayList> shared in sharedCells)
            {
                object[] master;
                if (sharedFormulas.TryGetValue(shared.Key, out master))
                    reader.ExcelSetCellFormula(sheet, (int) master[0], (int) master[1], (string) master[2], shared.Value);
            }
        }

        /// <summary>The value of a cell: a double, a string, a bool, or the reader's error value; null when it has none.</summary>
        private static object CellValue(CT_Cell cell, CT_Sst sharedStrings, IExcelXml2 errors)
        {
            switch (cell.t)
            {
                case ST_CellType.s:
                    int index;
                    // The shared string index is parsed with the invariant culture; a missing
                    // table or an index out of range returns the raw text of v.
                    if (sharedStrings != null && sharedStrings.si != null && int.TryParse(cell.v, NumberStyles.Integer, CultureInfo.InvariantCulture, out index)
                        && index >= 0 && index < sharedStrings.si.Length)
                        return ExcelXMLHelpers.RemoveEscapedUnicodeChar(RichText(sharedStrings.si[index]));
                    return cell.v;
                case ST_CellType.inlineStr:
                    // An inline string without its item has no value.
                    return cell.@is == null ? null : ExcelXMLHelpers.RemoveEscapedUnicodeChar(RichText(cell.@is));
                case ST_CellType.b:
                    // "1" or "true" in any case is true, any other text is false, and a missing v
                    // gives no value.
                    return cell.v == null ? null : (object) (cell.v == "1" || string.Equals(cell.v, "true", StringComparison.OrdinalIgnoreCase));
                case ST_CellType.e:
                    // Without IExcelXml2 the error text itself is the value.
                    return errors != null ? errors.GetErrorValue(cell.v) : cell.v;
                case ST_CellType.str:
                    // The cached text result of a formula.
                    return cell.v == null ? null : ExcelXMLHelpers.RemoveEscapedUnicodeChar(cell.v);
                default:
                    double number;
                    // A number cell, or one with no type, without a value gives null; "1.5E3"
                    // parses to 1500.0, and text that does not parse stays a string.
                    if (string.IsNullOrEmpty(cell.v))
                        return null;
                    if (double.TryParse(cell.v, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                        return number;
                    return cell.v;
            }
        }

        /// <summary>The text of a string item: its text, or its runs put together.</summary>
        private static string RichText(CT_Rst item)
        {
            // Plain text is used when it is not empty; otherwise the texts of the runs are joined
            // in order, and an item with neither gives an empty string.
            if (item.t != null && !string.IsNullOrEmpty(item.t.Value))
                return item.t.Value;
            string text = string.Empty;
            if (item.r != null)
            {
                foreach (CT_RElt run in item.r)
                    text += run.t;
            }
            return text;
        }

        /// <summary>Margins (inches), centring, header and footer, print options, page setup and page breaks.</summary>
        private static void ReadPrinting(IExcelRead reader, short sheet, CT_Worksheet worksheet)
        {
            CT_PageMargins margins = worksheet.pageMargins;
            if (margins != null)
            {
                // Margins go over as stored, in inches.
                reader.ExcelSetLeftMargin(sheet, margins.left);
                reader.ExcelSetRightMargin(sheet, margins.right);
                reader.ExcelSetTopMargin(sheet, margins.top);
                reader.ExcelSetBottomMargin(sheet, margins.bottom);
            }
            CT_PrintOptions options = worksheet.printOptions;
            if (options != null)
            {
                reader.ExcelSetHCenter(sheet, options.horizontalCentered);
                reader.ExcelSetVCenter(sheet, options.verticalCentered);
                reader.ExcelSetPrintGridlines(sheet, options.gridLines);
                reader.ExcelSetPrintHeaders(sheet, options.headings);
            }
            if (worksheet.headerFooter != null)
            {
                if (worksheet.headerFooter.oddHeader != null)
                    reader.ExcelSetHeader(sheet, worksheet.headerFooter.oddHeader);
                if (worksheet.headerFooter.oddFooter != null)
                    reader.ExcelSetFooter(sheet, worksheet.headerFooter.oddFooter);
            }
            CT_PageSetup setup = worksheet.pageSetup;
            if (setup != null)
            {
                // Fit to page comes from the sheet properties, not from the page setup element.
                bool fitToPage = worksheet.sheetPr != null && worksheet.sheetPr.pageSetUpPr != null && worksheet.sheetPr.pageSetUpPr.fitToPage;
                // No comments printed maps to 0, as displayed to 1, and any other value to 2.
                byte notes = (byte) (setup.cellComments == ST_CellComments.none ? 0 : (setup.cellComments == ST_CellComments.asDisplayed ? 1 : 2));
                // The portrait argument is true for any orientation but landscape, so the default
                // orientation counts as portrait and is also flagged by its own argument; the
                // header and footer margins fall back to 0.5 inch without a margins element.
                reader.ExcelSetPageSetup(sheet, (short) setup.paperSize, (short) setup.scale, (short) setup.firstPageNumber, (short) setup.fitToWidth, (short) setup.fitToHeight,
                    setup.pageOrder == ST_PageOrder.overThenDown, setup.orientation != ST_Orientation.landscape, !setup.usePrinterDefaults, setup.blackAndWhite, setup.draft, notes,
                    setup.orientation == ST_Orientation.@default, setup.useFirstPageNumber, (short) setup.horizontalDpi, (short) setup.verticalDpi,
                    margins == null ? 0.5 : margins.header, margins == null ? 0.5 : margins.footer, (short) setup.copies, fitToPage);
            }
            if (worksheet.rowBreaks != null && worksheet.rowBreaks.brk != null)
                reader.ExcelSetRowPageBreaks(sheet, Breaks(worksheet.rowBreaks.brk));
            if (worksheet.colBreaks != null && worksheet.colBreaks.brk != null)
                reader.ExcelSetColumnPageBreaks(sheet, Breaks(worksheet.colBreaks.brk));
        }

        /// <summary>
        /// Copies each break id, in document order, into an array for the reader.
        /// </summary>
        private static int[] Breaks(CT_Break[] breaks)
        {
            var result = new int[breaks.Length];
            for (int i = 0; i < breaks.Length; i++)
                result[i] = (int) breaks[i].id;
            return result;
        }

        /// <summary>Whether the sheet protection protects the sheet (its <c>sheet</c> attribute).</summary>
        private static bool IsProtected(CT_SheetProtection protection)
        {
            // The sheet attribute is read from the element's raw attributes; with none, or no
            // protection element, the sheet is not protected.
            if (protection == null || protection.anyattr == null)
                return false;
            foreach (XmlAttribute attribute in protection.anyattr)
            {
                // The first attribute named sheet decides: only "1" or "true", exactly, means
                // protected.
                if (attribute.LocalName == "sheet")
                    return attribute.Value == "1" || attribute.Value == "true";
            }
            return false;
        }

        /// <summary>
        /// The comments of the sheet, as cell notes; a note whose VML shape (legacy drawing) is visible stays shown.
        /// </summary>
        private void ReadComments(IExcelRead reader, short sheet, CT_Worksheet worksheet, PackageItem sheetItem, DML.CT_OfficeStyleSheet theme, ExcelOpenFlags openFlags)
        {
            // A null result from the parse means the sheet has no comments and sends no notes.
            Hashtable comments = CommentConverter.ParseComment(this.Part<CT_Comments>(sheetItem, "comments"));
            if (comments == null)
                return;
            // shown is filled by the VML reader and looked up by each comment's key.
            var shown = new Hashtable();
            PackageItem drawing = worksheet.legacyDrawing == null ? null : sheetItem.GetById(worksheet.legacyDrawing.id);
            if (drawing != null)
                ExcelXMLDrawingVML.ExcelOpen(reader, theme, sheet, drawing, this.parts, shown, new Hashtable(), openFlags);
            foreach (DictionaryEntry comment in comments)
            {
                int row = 0, column = 0;
                ExcelXMLHelpers.GetCellCoords((string) comment.Key, ref row, ref column);
                // A note is shown only when its shown entry is the boolean true; a missing entry
                // or any other value leaves it hidden.
                reader.ExcelSetCellNote(sheet, row, column, shown[comment.Key] is bool && (bool) shown[comment.Key], (string) comment.Value);
            }
        }
    }
}
