/*
 * Declares the calls the OOXML reader and writer make on a spreadsheet; where a call concerns one
 * sheet, a short sheet index selects it. The Set members hand parsed workbook data in: names,
 * styles, cell formats and formulas, column and row info, conditional formats, page setup,
 * validation, filters, visibility and drawing shapes. The Get members hand the spreadsheet's state
 * out, mostly through ref parameters. Most members return a bool; the offset and header-count
 * members return an int, and the formula-text member returns a string.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

namespace FarPoint.Excel
{
    /// <summary>
    /// The callbacks the OOXML reader and writer make on the spreadsheet.
    /// </summary>
    public interface IExcelXml
    {
        bool ExcelXML();
        bool ExcelSetCustomNames(ArrayList sheetIndexList, ArrayList customNameList, ArrayList customNameDefinitionList);
        bool ExcelSetStyle(ExcelXMLStyle style, string name, int id);
        string ExcelGetCellFormulaString(object forumla, int row, int column);
        bool ExcelGetCustomNames(Hashtable customNames);
        bool ExcelGetRightToLeft();
        bool ExcelSetCellFormat(short sheet, int row, int col, int styleIndex);
        bool ExcelSetCellFormula(short sheet, int row, int col, string formula, ArrayList sharedList);
        bool ExcelSetColInfo(short sheet, int colFirst, int colLast, int styleId, double width, bool hidden, byte outlineLevel, bool collapsed, bool needExtend);
        bool ExcelSetConditionalFormat(short sheet, ArrayList firstRows, ArrayList lastRows, ArrayList firstCols, ArrayList lastCols, byte comparisonOperator, IExcelXF xf, bool isFontSet, FontStyle fontStyle, int fontHeight, string firstCondition, string lastCondition);
        bool ExcelSetDefColWidth(short sheet, double width);
        bool ExcelSetDefaultRowHeight(short sheet, double height);
        /// <summary>
        /// Mirrors ExcelGetPageSetup's parameters in the same order, except that the last flag here
        /// is useSmartPrint where the getter has fitToPage.
        /// </summary>
        bool ExcelSetPageSetup(short sheet, short paperSize, short scale, short pageStart, short fitWidth, short fitHeight, bool leftToRight, bool isPortrait, bool noPls, bool noColor, bool draft, byte notes, bool noOrient, bool usePage, short printRes, short vertPrintRes, double numHdr, double numFtr, short copies, bool useSmartPrint);
        bool ExcelSetRowInfo(short sheet, int row, int colFirstDef, int colLastDefPlus1, int styleIndex, double height, bool hidden, byte outlineLevel, bool collapsed);
        bool ExcelSetValidationData(short sheet, ArrayList cellRgnList, string formula, bool isEditable);
        bool ExcelSetAutoFilter(short sheet, int startColumn, int endColumn, int startRow, int endRow, ArrayList filterString);
        bool ExcelSetVisible(short sheet, bool isSheetVisible);
        bool ExcelSetShapes(short sheet, CT_OfficeStyleSheet themes, CT_Drawing1 drawing, List<Blip> blips);
        bool ExcelGetShapes(short sheet, List<CT_AbsoluteAnchor> absoluteAnchorList, List<CT_OneCellAnchor> oneCellAnchorList, List<CT_TwoCellAnchor> twoCellAnchorList, List<Blip> blips);
        /// <summary>
        /// Takes a double index, while IExcelXml6 declares an ExcelGetOffset with an int index and
        /// a double offset, so a class implementing both has two overloads of this name.
        /// </summary>
        int ExcelGetOffset(short sheet, double index, bool isRowOffset);
        bool ExcelGetAutoFilter(short sheet, ref int startColumn, ref int endColumn, ref int startRow, ref int endRow, ref ArrayList filterStringList, ref Hashtable filterOutRows);
        /// <summary>
        /// Returns the count directly rather than through a ref parameter, as
        /// ExcelGetRowHeaderColumnCount also does.
        /// </summary>
        int ExcelGetColumnHeaderRowCount(short sheet);
        bool ExcelGetConditionalFormatsXML(short sheet, ref int[] rows, ref int[] columns, ref ArrayList[] xfLists, ref ArrayList[] firstConditionLists, ref ArrayList[] lastConditionLists, ref ArrayList[] opLists);
        /// <summary>
        /// There are two default column width getters: this one fills a double, and
        /// ExcelGetDefColWidthXML fills a short.
        /// </summary>
        bool ExcelGetDefColWidth(short sheet, ref double colWidth);
        bool ExcelGetDefColWidthXML(short sheet, ref short colWidth);
        bool ExcelGetDefaultRowHeight(short sheet, ref double rowHeight);
        bool ExcelGetPageSetup(short sheet, ref short paperSize, ref short scale, ref short pageStart, ref short fitWidth, ref short fitHeight, ref bool leftToRight, ref bool isPortrait, ref bool noPls, ref bool noColor, ref bool draft, ref byte notes, ref bool noOrient, ref bool usePage, ref short printRes, ref short vertPrintRes, ref double numHdr, ref double numFtr, ref short copies, ref bool fitToPage);
        int ExcelGetRowHeaderColumnCount(short sheet);
    }
}
