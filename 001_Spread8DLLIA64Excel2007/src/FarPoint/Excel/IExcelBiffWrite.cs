/*
 * Declares the export-side source that a writer queries for workbook data, roughly mirroring the
 * setters of IExcelBiffRead as getters. Scalar results come back through ref parameters, text
 * through a caller's StringBuilder, and lists through ArrayList or List objects the caller
 * supplies and the implementation fills. Chart queries go through the ExcelChartWriter property.
 * IExcelBiffWrite2 and IExcelBiffWrite3 each extend the one before with a single member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace FarPoint.Excel
{
    // Excel BIFF Write Layer.
    [CLSCompliant(false)]
    public interface IExcelBiffWrite
    {
        /// <summary>
        /// Typed as IExcelChartWriter, whose BiffWrite property returns this interface type.
        /// </summary>
        IExcelChartWriter ExcelChartWriter { get;}
        void Finish();

        /// <summary>
        /// ref means the caller must initialise margin first, and that value survives if the
        /// implementation leaves it unassigned.
        /// </summary>
        bool ExcelGetLeftMargin(short sheet, ref double margin);
        bool ExcelGetTopMargin(short sheet, ref double margin); 
        bool ExcelGetRightMargin(short sheet, ref double margin);
        bool ExcelGetBottomMargin(short sheet, ref double margin);
        bool ExcelGetCalcMode(short sheet, ref short autoRecalc);
        ArrayList ExcelGetCellFormula(short sheet, int row, int col, object formula);
        /// <summary>
        /// The four lists are owned by the caller, and results can only arrive by being added to
        /// them, since the method has no out parameters.
        /// </summary>
        bool ExcelGetCellInfo(short sheet, ArrayList cellCoord, ArrayList cellValue, ArrayList cellFormula, ArrayList formatIndex);
        /// <summary>
        /// The longer overload also collects outline level, zero-height and collapsed flags; both
        /// share rowAxis and the ref maxColumnSet.
        /// </summary>
        bool ExcelGetAxisInfo(short sheet, ArrayList index, ArrayList size, ArrayList hidden, ArrayList styleIndex, ArrayList isStyleFormattedList, ArrayList outLevel, ArrayList zeroHeight, ArrayList IsCollapsed, bool rowAxis, ref int maxColumnSet);
        bool ExcelGetAxisInfo(short sheet, ArrayList index, ArrayList size, ArrayList hidden, ArrayList styleIndex, ArrayList isStyleFormattedList, bool rowAxis, ref int maxColumnSet);
        bool ExcelGetDefaultRowHeight(short sheet, ref short rowHeight);
        bool ExcelGetDelta(short sheet, ref double delta);
        bool ExcelGetDefColWidth(short sheet, ref short colWidth);
        /// <summary>
        /// Each array is passed by ref, so the implementation can replace the array itself; the
        /// caller reads the arrays after the call rather than relying on the ones it passed.
        /// </summary>
        bool ExcelGetConditionalFormats(short sheet, ref int[] rows, ref int[] columns, ref ArrayList[] xfLists, ref ArrayList[] firstConditionLists, ref ArrayList[] lastConditionLists, ref ArrayList[] opLists);
        ArrayList ExcelGetExternSheetInfo(ArrayList sheetList);
        bool ExcelGetDimensions(short sheet, ref int col, ref int row);
        bool ExcelGetDisplayElements(short sheet, ref bool dispFormula, ref bool dispZeros, ref bool dispGrid, ref bool dispRowColHdr, ref bool rightToLeftColumns);
        bool ExcelGetExternNames(ArrayList externNames);
        bool ExcelGetFontInfo(ref bool getDefaultFontNameFromResource);
        bool ExcelGetFormats(ArrayList formats);
        bool ExcelGetFrozen(short sheet, ref int frozenRowCount, ref int frozenColumnCount, ref int frozenTrailingRowCount, ref int frozenTrailingColumnCount);
        bool ExcelGetCalcCount(short sheet, ref short iterCount);
        bool ExcelGetIteration(short sheet, ref short iteration);
        /// <summary>
        /// Header and footer text comes back through the caller's StringBuilder, not a return
        /// value.
        /// </summary>
        bool ExcelGetFooter(short sheet, StringBuilder header);
        bool ExcelGetHeader(short sheet, StringBuilder header);
        bool ExcelGetRowPageBreaks(short sheet, ArrayList pageBreaks);
        bool ExcelGetColumnPageBreaks(short sheet, ArrayList pageBreaks);
        bool ExcelGetPrintGridlines(short sheet, ref bool print);
        bool ExcelGetPrintHeaders(short sheet, ref bool print);
        bool ExcelGetHCenter(short sheet, ref bool center);
        bool ExcelGetVCenter(short sheet, ref bool center);
        /// <summary>
        /// The parameter order matches IExcelBiffRead.ExcelSetPageSetup, except that the last flag
        /// here is fitToPage where the setter has useSmartPrint.
        /// </summary>
        bool ExcelGetPageSetup(short sheet, ref short paperSize, ref short scale, ref short pageStart, ref short fitWidth, ref short fitHeight, ref bool leftToRight, ref bool isPortrait, ref bool noPls, ref bool noColor, ref bool draft, ref bool notes, ref bool noOrient, ref bool usePage, ref bool endNotes, ref short printRes, ref short vertPrintRes, ref double numHdr, ref double numFtr, ref short copies, ref bool fitToPage);
        bool ExcelGetPrintTitles(short sheet, ref int row, ref int column, ref int rowCount, ref int columnCount);
        bool ExcelGetMergeCells(short sheet, ref int count, ArrayList rowFirsts, ArrayList rowLasts, ArrayList colFirsts, ArrayList colLasts);
        bool ExcelGetNames(ArrayList names, ArrayList definitions, ArrayList sheets, bool haveExternNames);
        bool ExcelGetPane(short sheet, ref int x, ref int y, ref int rwTop, ref int colLeft, ref int activePane);
        bool ExcelGetProtect(short sheet, ref bool isProtect);
        bool ExcelGetRefMode(short sheet, ref int refMode);
        Color ExcelGetRowColGridColor(short sheet);
        bool ExcelGetSelectionList(short sheet, ArrayList selectionList, ref Point activeCell, ref byte paneIndex);
        bool ExcelGetSheetCount(ref short sheetCount);
        /// <summary>
        /// Returns the sheet's name-like string and reports visibility through the ref flag.
        /// </summary>
        string ExcelGetSheetInfo(short sheet, ref bool hidden);
        bool ExcelGetTopLeft(short sheet, ref int rwTop, ref int colLeft);
        /// <summary>
        /// Rectangle is a struct passed by value here, so only hidden and iconic can carry results
        /// back to the caller.
        /// </summary>
        bool ExcelGetWindow(Rectangle rect, ref bool hidden, ref bool iconic);
        bool ExcelGetTabs(ref bool dispTabs, ref int tabCur, ref int tabFirst, ref int tabSel, ref int tabRatio);
        bool ExcelGetScroll(ref bool dispHScroll, ref bool dispVScroll);
        bool ExcelGetZoom(short sheet, ref float zoom);
        /// <summary>
        /// Tests a cell value and writes any error code into the ref short.
        /// </summary>
        bool ExcelIsCalcError(object value, ref short errorVal);
    
        /// <summary>
        /// Takes and returns nothing, so its effect can only be on the implementation's own state.
        /// </summary>
        void ExcelHasExternNames();
        void ExcelGetGutters(short sheet, ref int iLevelRwMac, ref int iLevelColMac);
        void ExcelGetValidationData(int sheet, ArrayList m_dvStringArr, ArrayList m_dvRowArr, ArrayList m_dvColumnArr, ArrayList m_dvIsEditable);
        ExcelShape[] ExcelGetExcelShape(int sheet);
        ExcelShape[] ExcelGetNoteAsShape(int sheet);
        ExcelShape[] ExcelGetImageCellAsShape(int sheet);
        /// <summary>
        /// Being out, backColor must be assigned on every return, even when the result is false.
        /// </summary>
        bool ExcelGetSheetTabColor(short sheet, out Color backColor);
        List<ExcelChartShape> ExcelGetChartShape(int sheet);
        bool ExcelGetDrawingObjectVisble();
        /// <summary>
        /// Records an export warning for a sheet and cell along with its warning code.
        /// </summary>
        void AddExportWarningMessage(short sheet, int rowIndex, int colIndex, string message, ExcelWarningCode warningCode);
    }

    [CLSCompliant(false)]
    public interface IExcelBiffWrite2 : IExcelBiffWrite
    {
        /// <summary>
        /// Adds a List&lt;short&gt; of itabs to the IExcelBiffWrite ExcelGetNames overload, which
        /// differs only by this extra argument.
        /// </summary>
        bool ExcelGetNames(ArrayList names, ArrayList definitions, ArrayList sheets, bool haveExternNames, System.Collections.Generic.List<short> itabs);
    }

    [CLSCompliant(false)]
    public interface IExcelBiffWrite3 : IExcelBiffWrite2
    {
        /// <summary>
        /// Extends IExcelBiffWrite2 with a per-sheet query whose sheet index is a short.
        /// </summary>
        bool IsExistOldConditionalFormat(short sheetIndex);
    }
}
