/*
 * Declares the import-side sink for workbook data. Callers hand it values they have already
 * parsed, such as sheet names, cell values, formula bytes, formats, row and column info, margins,
 * page setup, panes, selection, validation and shapes. Most setters take a short sheet index first
 * and return bool. Chart data goes through the ExcelChartReader property instead. IExcelBiffRead2,
 * 3 and 4 each extend the interface before them, while IExcelBiffRead5 extends IExcelBiffRead3, so
 * a caller must test for the specific interface that carries the overload it needs.
 */
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace FarPoint.Excel
{
    public interface IExcelBiffRead
    {
       /// <summary>
       /// The returned interface has its own BiffRead property typed as this interface, so code
       /// holding either side can navigate to the other.
       /// </summary>
       IExcelChartReader ExcelChartReader {get;}

       /// <summary>
       /// Both members take and return nothing, so they can only act on the implementation's own
       /// state; IExcelChartReader.Finish returns bool instead.
       /// </summary>
       void SetDataSource();
       void Finish();

       /// <summary>
       /// Passed by ref, so the caller must initialise the flag and keeps its own value if the
       /// implementation does not assign it.
       /// </summary>
       bool ExcelGetFontInfo(ref bool getDefaultFontNameFromResource);
        bool ExcelBof(short sheet);
        bool ExcelSet1904(bool date1904);
        bool ExcelAddSheet(string sheetName, byte hiddenState);
        /// <summary>
        /// Here the sheet is an int and the columns are shorts, unlike most members, so callers
        /// narrow column indexes to short, whose largest value is 32767.
        /// </summary>
        bool ExcelSetArrayFormula(int sheet, int rowFirst, int rowLast, short colFirst, short colLast, byte[] formula, byte[] extra);
        bool ExcelSetBottomMargin(short sheet, double margin);
        bool ExcelSetCalcMode(short sheet, short autoRecalc);
        bool ExcelSetCellFormat(short sheet, int row, int col, int ixf, Type type);
        /// <summary>
        /// First of two overloads: this one takes formula text, while the next takes the formula as
        /// BinaryReader streams plus a rowFirst/colFirst origin alongside the cell's own row and
        /// col.
        /// </summary>
        bool ExcelSetCellFormula(short sheet, int row, int col, string formula);
        bool ExcelSetCellFormula(short sheet, int row, int col, BinaryReader rdr, BinaryReader rdrExtra, int rowFirst, int colFirst);
        bool ExcelSetCellNote(short sheet, int row, int col, bool stickyNote, string note);
        bool ExcelSetCommentObjId(short objId);
        /// <summary>
        /// Takes no arguments, so its result cannot depend on a sheet or cell passed in; it is the
        /// read-back half of ExcelSetCommentObjId.
        /// </summary>
        short ExcelGetCommentObjId();
        bool ExcelSetConditionalFormat(short sheet, int[] firstRows, int[] lastRows, int[] firstCols, int[] lastCols, byte comparisonOperator, IExcelXF xf, bool isFontSet, FontStyle fontStyle, int fontHeight, int patternStyle, byte[] firstCondition, byte[] lastCondition);
        bool ExcelSetCellValue(short sheet, int row, int col, object value);
        bool ExcelSetColInfo(short sheet, short colFirst, short colLast, short ixf, int width, bool hidden, byte outlineLevel, bool collapsed, bool bufferColInfo);
        bool ExcelSetCustomNames(short sheet, ArrayList customNameList);
        bool ExcelSetDefaultRowHeight(short sheet, short defRowHeight);
        bool ExcelSetDefColWidth(short sheet, short defColWidth);
        bool ExcelSetDelta(short sheet, double delta);
        /// <summary>
        /// The upper bounds are named as one past the last index. Per those names, data in rows 0
        /// to 9 and columns 0 to 3 gives firstRow 0, lastRowPlus1 10, firstCol 0 and lastColPlus1
        /// 4.
        /// </summary>
        bool ExcelSetDimensions(short sheet, int firstRow, int lastRowPlus1, short firstCol, short lastColPlus1);
        bool ExcelSetDisplayElements(short sheet, bool dispFormula, bool dispZeros, bool dispGrid, bool dispRowColHdr, bool rightToLeftColumns);
        bool ExcelSetExternName(string name);
        /// <summary>
        /// Two overloads identify the external sheet range either by file and sheet names or by
        /// start and end sheet indexes.
        /// </summary>
        bool ExcelSetExternSheet2(string fileName, string startSheet, string endSheet);
        bool ExcelSetExternSheet2(short startSheetIndex, short endSheetIndex);
        bool ExcelSetExternSheet(object externSheet);
        bool ExcelSetFilePass();
        bool ExcelSetRowColumnHeaders(short sheet, bool setRowHeaders, bool setColumnHeaders);
        bool ExcelSetIteration(short sheet, short iteration);
        bool ExcelSetCalcCount(short sheet, int iterCount);
        bool ExcelSetLeftMargin(short sheet, double num);
        bool ExcelSetMergeCells(short sheet, int rowStart, int rowEnd, int colStart, int colEnd);
        bool ExcelSetHeader(short sheet, string header);
        bool ExcelSetFooter(short sheet, string footer);
        bool ExcelSetRowPageBreaks(short sheet, int[] pageBreaks);
        bool ExcelSetColumnPageBreaks(short sheet, int[] pageBreaks);
        bool ExcelSetPrintGridlines(short sheet, bool printGridlines);
        bool ExcelSetPrintHeaders(short sheet, bool printHeaders);
        bool ExcelSetHCenter(short sheet, bool center);
        bool ExcelSetPageSetup(short sheet, short paperSize, short scale, short pageStart, short fitWidth, short fitHeight, bool leftToRight, bool isPortrait, bool noPls, bool noColor, bool draft, bool notes, bool noOrient, bool usePage, bool endNotes, short printRes, short vertPrintRes, double numHdr, double numFtr, short copies, bool useSmartPrint);
        bool ExcelSetPane(short sheet, int x, int y, int rwTop, int colLeft, int pnnAct, bool isPanesFrozen);
        bool ExcelSetPassword(bool isSheet, int passwordKey);
        bool ExcelSetProtect(short sheet, bool isProtect);
        bool ExcelSetRefMode(short sheet, int refMode);
        bool ExcelSetRightMargin(short sheet, double num);
        bool ExcelSetRowColGridColor(short sheet, Color color);
        /// <summary>
        /// colLastDefPlus1 follows the same one-past-the-end naming as ExcelSetDimensions: defined
        /// columns 2 to 5 give colFirstDef 2 and colLastDefPlus1 6.
        /// </summary>
        bool ExcelSetRowInfo(short sheet, int row, int colFirstDef, int colLastDefPlus1, short ixf, int height, byte outlineLevel, bool collapsed, bool zeroHeight, bool unSynced, bool ghostDirty);
        bool ExcelSetSaveExtLinks(bool saveLinks);
        bool ExcelSetScroll(bool dispHScroll, bool dispVScroll);
        bool ExcelSetSelection(short sheet, byte paneNum, int rowActive, int colActive, int refCount, ArrayList rowFirst, ArrayList rowLast, ArrayList colFirst, ArrayList colLast);
        bool ExcelSetSharedFormula(int sheet, int rowFirst, int rowLast, short colFirst, short colLast, byte[] formula, byte[] extra);
        /// <summary>
        /// This overload locates a shared formula by a single row and column; IExcelBiffRead2 adds
        /// one taking both the share's first cell and the current position.
        /// </summary>
        ArrayList ExcelGetSharedFormula(int row, int col);

        /// <summary>
        /// Takes supporting-book data as an ArrayList with a sheet count, whereas ExcelSetSupbook
        /// takes raw bytes with a tab count.
        /// </summary>
        bool ExcelSetSupbook2(short sheetCount, ArrayList supBookList);


        bool ExcelSetPrintArea(short sheet, ArrayList printAreaList);
        bool ExcelSetPrintTitles(short sheet, Hashtable printTitlesTable);
        bool ExcelSetSupbook(short tabCount, byte[] supbookData);
        bool ExcelSetTabs(bool dispTabs, int tabCur, int tabFirst, int tabSel, int tabRatio);
        bool ExcelSetTopLeft(short sheet, int rwTop, int colLeft);
        bool ExcelSetTopMargin(short sheet, double num);
        bool ExcelSetVCenter(short sheet, bool vertCenter);
        bool ExcelSetWindow(Rectangle rect, bool hidden, bool iconic);
        bool ExcelSetXF(IExcelXF xf);
        bool ExcelSetZoom(short sheet, float zoom);
        /// <summary>
        /// Returns void, unlike most setters here, so the caller gets no bool result from it.
        /// </summary>
        void ExcelSetValidationData(int valSheet, int inputSheet, ArrayList inputRgn, string[] valItems, ArrayList valRgnList, bool isEditable);
        bool ExcelSetShapeList(int sheet, ExcelShape[] excelShapeList);
        bool ExcelSetSheetTabColor(short sheet, Color backColor);
        bool ExcelSetDrawingObjetsVisible(bool visible);
    }

    public interface IExcelBiffRead2 : IExcelBiffRead
    {
        #region Shared Formula Methods
        /// <summary>
        /// The first pair gives the top-left cell of the share and the second pair the cell being
        /// read, so the implementation can see both positions.
        /// </summary>
        ArrayList ExcelGetSharedFormula(int firstRowOfShare, int firstColOfShare, int rowPos, int colPos);
        #endregion
    }

    public interface IExcelBiffRead3 : IExcelBiffRead2
    {
        /// <summary>
        /// Turns a one-byte error code into the object the implementation uses for error values.
        /// </summary>
        object GetErrorValue(byte bErr);
    }

    public interface IExcelBiffRead4 : IExcelBiffRead3
    {
    /// <summary>
    /// Adds rowBase and colBase after the range bounds; the extra arity keeps it distinct from the
    /// seven-argument ExcelSetSharedFormula it inherits.
    /// </summary>
    bool ExcelSetSharedFormula(int sheet, int rowFirst, int rowLast, int rowBase, short colFirst, short colLast, short colBase, byte[] formula, byte[] extra);}

    public interface IExcelBiffRead5 : IExcelBiffRead3
    {
        /// <summary>
        /// Extends IExcelBiffRead3 directly, so implementing it does not require IExcelBiffRead4's
        /// shared-formula overload; this ExcelSetTopLeft adds a frozen flag before the position.
        /// </summary>
        bool ExcelSetTopLeft(short sheet, bool frozen, int rwTop, int colLeft);
    }
}
