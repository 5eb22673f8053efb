/*
 * Forwards sheet, range, selection, picture, printing and formula-parameter calls to ocx for the
 * same AxHost-based control. Each method first checks ocx and, if it is null, throws
 * InvalidActiveXStateException naming the method. Most methods pass their arguments and results
 * through unchanged. The picture methods convert between System.Drawing.Image and
 * stdole.StdPicture using AxHost's static helpers. The parameterless PrintSheet and the shorter
 * Sort overload instead call ocx by reflection on RalraNoADO._DSpreadSheet, filling the omitted
 * trailing arguments with Missing.Value. Methods prefixed Script take ref object where a
 * same-named method without the prefix uses typed refs, so their results come back boxed.
 */
using System;
using System.Drawing;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using Microsoft.Win32;
using stdole;
namespace AxRalraNoADO {
    public partial class AxralraNo : AxHost {
        /// <summary>
        /// Converts a column header letter string to a number by asking ocx. Nothing here validates
        /// headerLetter, so any string reaches ocx unchanged.
        /// </summary>
        public virtual int ColLetterToNumber(string headerLetter) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColLetterToNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ColLetterToNumber(headerLetter);
        }
        /// <summary>
        /// Takes no arguments and returns nothing, so a caller learns of a failure only through an
        /// exception from the call into ocx.
        /// </summary>
        public virtual void DataRefresh() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DataRefresh", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DataRefresh();
        }
        /// <summary>
        /// Both strings go to ocx as given. The bool result is ocx's, and no file check happens in
        /// this method.
        /// </summary>
        public virtual bool ImportExcelBook(string fileName, string logFileName) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImportExcelBook", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ImportExcelBook(fileName, logFileName);
        }
        /// <summary>
        /// Export counterpart of ImportExcelBook with the same two strings. ExportExcelBookEx is
        /// the variant that adds a flags argument.
        /// </summary>
        public virtual bool ExportExcelBook(string fileName, string logFileName) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExportExcelBook", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ExportExcelBook(fileName, logFileName);
        }
        /// <summary>
        /// sheetIndex and sheetCnt are short, so an index or count above 32767 cannot be passed.
        /// </summary>
        public virtual bool InsertSheets(short sheetIndex, short sheetCnt) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InsertSheets", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.InsertSheets(sheetIndex, sheetCnt);
        }
        /// <summary>
        /// Uses the same index-and-count pair as InsertSheets; for example, (3, 2) passes index 3
        /// and count 2 to ocx.
        /// </summary>
        public virtual bool DeleteSheets(short sheetIndex, short sheetCnt) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteSheets", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DeleteSheets(sheetIndex, sheetCnt);
        }
        /// <summary>
        /// Takes source index, count, then destination index. This mirrors the
        /// source-then-destination order of CopyColRange, but with a count where CopyColRange has
        /// an end index.
        /// </summary>
        public virtual bool MoveSheets(short sheetSrc, short sheetCnt, short sheetDest) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MoveSheets", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.MoveSheets(sheetSrc, sheetCnt, sheetDest);
        }
        /// <summary>
        /// Targets one sheet by its short index. Compare Reset, which takes no sheet argument.
        /// </summary>
        public virtual bool ResetSheet(short sheet) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResetSheet", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ResetSheet(sheet);
        }
        /// <summary>
        /// ocx returns a stdole.StdPicture, and GetPictureFromIPicture turns it into a
        /// System.Drawing.Image, so callers never handle the COM picture type.
        /// </summary>
        public virtual System.Drawing.Image LoadPicture(string fileName, RalraNoADO.PictureTypeConstants pictType) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadPicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture pStd = ocx.LoadPicture(fileName, pictType);
            return System.Windows.Forms.AxHost.GetPictureFromIPicture(pStd);
        }
        /// <summary>
        /// hInstance is a plain int passed through unchanged. The COM picture ocx returns is
        /// converted to an Image in the same way as in LoadPicture.
        /// </summary>
        public virtual System.Drawing.Image LoadResPicture(int hInstance, string resourceName, string resourceType, RalraNoADO.PictureTypeConstants pictType) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadResPicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture pStd = ocx.LoadResPicture(hInstance, resourceName, resourceType, pictType);
            return System.Windows.Forms.AxHost.GetPictureFromIPicture(pStd);
        }
        /// <summary>
        /// buffer and size both go by ref, so ocx may change both caller variables before the
        /// picture is converted to an Image.
        /// </summary>
        public virtual System.Drawing.Image LoadPictureBuffer(ref object buffer, ref object size, RalraNoADO.PictureTypeConstants pictType) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadPictureBuffer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture pStd = ocx.LoadPictureBuffer(ref buffer, ref size, pictType);
            return System.Windows.Forms.AxHost.GetPictureFromIPicture(pStd);
        }
        /// <summary>
        /// Converts in the opposite direction to LoadPicture: the managed Image becomes a COM
        /// picture before ocx saves it.
        /// </summary>
        public virtual bool SavePicture(System.Drawing.Image picture, string fileName, RalraNoADO.PictureTypeConstants pictType) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SavePicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // GetIPictureFromPicture wraps the Image as a COM picture. The cast to
            // stdole.StdPicture throws InvalidCastException if that object lacks the interface,
            // and in that case ocx is never called.
            stdole.StdPicture tempPicture = (stdole.StdPicture)System.Windows.Forms.AxHost.GetIPictureFromPicture(picture);
            return ocx.SavePicture(tempPicture, fileName, pictType);
        }
        /// <summary>
        /// Converts the Image as SavePicture does, then lets ocx write into buffer and size by ref.
        /// The order here is picture, type, buffer, size, whereas LoadPictureBuffer takes buffer,
        /// size, then type.
        /// </summary>
        public virtual bool SavePictureBuffer(System.Drawing.Image picture, RalraNoADO.PictureTypeConstants pictType, ref object buffer, ref object size) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SavePictureBuffer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture tempPicture = (stdole.StdPicture)System.Windows.Forms.AxHost.GetIPictureFromPicture(picture);
            return ocx.SavePictureBuffer(tempPicture, pictType, ref buffer, ref size);
        }
        /// <summary>
        /// param selects the parameter. sheet, col and row are ref, so their current values go to
        /// ocx and ocx's values come back in the same variables.
        /// </summary>
        public virtual void CFGetCellParamExt(short param, ref short sheet, ref int col, ref int row) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFGetCellParamExt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.CFGetCellParamExt(param, ref sheet, ref col, ref row);
        }
        /// <summary>
        /// Range form of CFGetCellParamExt. It adds col2 and row2 after row, and all five are
        /// written back by ref.
        /// </summary>
        public virtual void CFGetRangeParamExt(short param, ref short sheet, ref int col, ref int row, ref int col2, ref int row2) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFGetRangeParamExt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.CFGetRangeParamExt(param, ref sheet, ref col, ref row, ref col2, ref row2);
        }
        /// <summary>
        /// Same order as CFGetCellParamExt but typed ref object, so the caller must cast or convert
        /// each returned value instead of reading it as short or int.
        /// </summary>
        public virtual void ScriptCFGetCellParamExt(short param, ref object sheet, ref object col, ref object row) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptCFGetCellParamExt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptCFGetCellParamExt(param, ref sheet, ref col, ref row);
        }
        /// <summary>
        /// ref object twin of CFGetRangeParamExt; each of the five outputs arrives boxed.
        /// </summary>
        public virtual void ScriptCFGetRangeParamExt(short param, ref object sheet, ref object col, ref object row, ref object col2, ref object row2) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptCFGetRangeParamExt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptCFGetRangeParamExt(param, ref sheet, ref col, ref row, ref col2, ref row2);
        }
        /// <summary>
        /// buff is ref object here, where ExportRangeToXMLBuffer uses ref string. The other eight
        /// arguments match that method in type and order.
        /// </summary>
        public virtual bool ScriptExportRangeToXMLBuffer(int col, int row, int col2, int row2, string root, string collection, ref object buff, RalraNoADO.ExportToXMLConstants flags, string logFile) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptExportRangeToXMLBuffer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ScriptExportRangeToXMLBuffer(col, row, col2, row2, root, collection, ref buff, flags, logFile);
        }
        /// <summary>
        /// Returns int where OwnerPrintPageCount returns bool, and hands back the page count
        /// through ref object instead of ref short.
        /// </summary>
        public virtual int ScriptOwnerPrintPageCount(int hDC, int left, int top, int right, int bottom, ref object pageCount) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptOwnerPrintPageCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ScriptOwnerPrintPageCount(hDC, left, top, right, bottom, ref pageCount);
        }
        /// <summary>
        /// Twelve ref object values in text/length pairs, each text followed by its length, in the
        /// same order GetCalTextOverride uses.
        /// </summary>
        public virtual void ScriptGetCalTextOverride(ref object shortDays, ref object lenShortDays, ref object longDays, ref object lenLongDays, ref object shortMonths, ref object lenShortMonths, ref object longMonths, ref object lenLongMonths, ref object okText, ref object lenOkText, ref object cancelText, ref object lenCancelText) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptGetCalTextOverride", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptGetCalTextOverride(ref shortDays, ref lenShortDays, ref longDays, ref lenLongDays, ref shortMonths, ref lenShortMonths, ref longMonths, ref lenLongMonths, ref okText, ref lenOkText, ref cancelText, ref lenCancelText);
        }
        /// <summary>
        /// Calls ocx by reflection so that the optional flags argument can be left out. The
        /// one-element array holds Missing.Value, which COM interop treats as an omitted optional
        /// argument.
        /// </summary>
        public virtual void PrintSheet() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintSheet", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] objArray = { System.Reflection.Missing.Value };
            // GetMethod finds PrintSheet by name on the _DSpreadSheet interface, and ocx then
            // becomes the target object for Invoke.
            MethodInfo methodInfo = typeof(RalraNoADO._DSpreadSheet).GetMethod("PrintSheet");
            // Exceptions raised by ocx reach the caller wrapped in TargetInvocationException,
            // unlike the direct ocx calls elsewhere in this class.
            methodInfo.Invoke(ocx, objArray);
        }
        /// <summary>
        /// Direct call. flags is ref, so ocx may write a value back into the caller's variable.
        /// </summary>
        public virtual void PrintSheet(ref object flags) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintSheet", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.PrintSheet(ref flags);
        }
        /// <summary>
        /// Takes the same four corner values, in the same order, as SetSelection.
        /// </summary>
        public virtual void AddSelection(int lCol, int lRow, int lCol2, int lRow2) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddSelection(lCol, lRow, lCol2, lRow2);
        }
        /// <summary>
        /// The four corners come first in col, row, col2, row2 order; bDataOnly is forwarded as the
        /// fifth argument.
        /// </summary>
        public virtual void ClearRange(int lCol, int lRow, int lCol2, int lRow2, bool bDataOnly) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearRange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClearRange(lCol, lRow, lCol2, lRow2, bDataOnly);
        }
        /// <summary>
        /// No range is passed, so the cells affected are whatever selection ocx currently holds.
        /// </summary>
        public virtual void ClearSelection() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClearSelection();
        }
        /// <summary>
        /// Takes no arguments; which cells are copied is decided by ocx.
        /// </summary>
        public virtual void ClipboardCopy() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClipboardCopy", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClipboardCopy();
        }
        /// <summary>
        /// Same no-argument shape as ClipboardCopy, sent to ocx's cut operation.
        /// </summary>
        public virtual void ClipboardCut() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClipboardCut", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClipboardCut();
        }
        /// <summary>
        /// Same no-argument shape as ClipboardCopy, sent to ocx's paste operation.
        /// </summary>
        public virtual void ClipboardPaste() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClipboardPaste", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClipboardPaste();
        }
        /// <summary>
        /// Takes the source block as two corners, then a destination column and row. For example,
        /// CopyRange(1, 1, 3, 2, 5, 1) passes columns 1 to 3 and rows 1 to 2 as the source, and
        /// column 5, row 1 as the destination.
        /// </summary>
        public virtual void CopyRange(int lCol, int lRow, int lCol2, int lRow2, int lColDest, int lRowDest) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CopyRange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.CopyRange(lCol, lRow, lCol2, lRow2, lColDest, lRowDest);
        }
        /// <summary>
        /// Takes a start column and a count, not an end column: DeleteCols(4, 2) passes start 4 and
        /// count 2 to ocx.
        /// </summary>
        public virtual void DeleteCols(int lCol, int lNumCols) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteCols", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DeleteCols(lCol, lNumCols);
        }
        /// <summary>
        /// Row version of DeleteCols, taking a start row and a count.
        /// </summary>
        public virtual void DeleteRows(int lRow, int lNumRows) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteRows", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DeleteRows(lRow, lNumRows);
        }
        /// <summary>
        /// Takes no arguments and returns nothing, so a failure can surface only as an exception
        /// from ocx.
        /// </summary>
        public virtual void DataSave() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DataSave", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DataSave();
        }
        /// <summary>
        /// nIndex chooses which border to read. Colour and style come back as boxed values by ref,
        /// whereas SetCellBorder takes a typed uint colour and a style enum.
        /// </summary>
        public virtual void GetCellBorder(int lCol, int lRow, RalraNoADO.CellBorderIndexConstants nIndex, ref object pcrColor, ref object pnStyle) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCellBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GetCellBorder(lCol, lRow, nIndex, ref pcrColor, ref pnStyle);
        }
        /// <summary>
        /// lIndex chooses one selection, and its four corners come back by ref as boxed values.
        /// </summary>
        public virtual void GetSelection(int lIndex, ref object plCol, ref object plRow, ref object plCol2, ref object plRow2) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GetSelection(lIndex, ref plCol, ref plRow, ref plCol2, ref plRow2);
        }
        /// <summary>
        /// Takes a start column and a count, the same shape as DeleteCols.
        /// </summary>
        public virtual void InsertCols(int lCol, int lNumCols) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InsertCols", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.InsertCols(lCol, lNumCols);
        }
        /// <summary>
        /// Takes a start row and a count, the same shape as DeleteRows.
        /// </summary>
        public virtual void InsertRows(int lRow, int lNumRows) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InsertRows", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.InsertRows(lRow, lNumRows);
        }
        /// <summary>
        /// Same six-value layout as CopyRange, sent to ocx's move operation.
        /// </summary>
        public virtual void MoveRange(int lCol, int lRow, int lCol2, int lRow2, int lColDest, int lRowDest) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MoveRange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.MoveRange(lCol, lRow, lCol2, lRow2, lColDest, lRowDest);
        }
        /// <summary>
        /// Takes no arguments; any recalculation work stays inside ocx.
        /// </summary>
        public virtual void ReCalc() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReCalc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ReCalc();
        }
        /// <summary>
        /// Takes no sheet index, unlike ResetSheet.
        /// </summary>
        public virtual void Reset() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Reset", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Reset();
        }
        /// <summary>
        /// Column comes before row, matching every other single-cell method in this class.
        /// </summary>
        public virtual void SetActiveCell(int lCol, int lRow) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetActiveCell", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetActiveCell(lCol, lRow);
        }
        /// <summary>
        /// crColor is uint, whereas the SetEnhanced colour methods take int. A value of 0x80000000
        /// or above can be passed only through this parameter.
        /// </summary>
        public virtual void SetCellBorder(int lCol, int lRow, int lCol2, int lRow2, RalraNoADO.CellBorderIndexConstants nIndex, uint crColor, RalraNoADO.CellBorderStyleConstants nStyle) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCellBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetCellBorder(lCol, lRow, lCol2, lRow2, nIndex, crColor, nStyle);
        }
        /// <summary>
        /// Takes the same four corner values as AddSelection.
        /// </summary>
        public virtual void SetSelection(int lCol, int lRow, int lCol2, int lRow2) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetSelection(lCol, lRow, lCol2, lRow2);
        }
        /// <summary>
        /// nPosition is forwarded as the PositionConstants value given.
        /// </summary>
        public virtual void ShowCell(int lCol, int lRow, RalraNoADO.PositionConstants nPosition) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowCell", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ShowCell(lCol, lRow, nPosition);
        }
        /// <summary>
        /// Omits the sort keys by calling ocx through reflection instead of directly.
        /// </summary>
        public virtual bool Sort(int lCol, int lRow, int lCol2, int lRow2, RalraNoADO.SortByConstants nSortBy) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Sort", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // There are seven slots to match the full Sort signature; the last two hold
            // Missing.Value so that sortKeys and sortKeyOrders count as omitted.
            object[] objArray = { lCol, lRow, lCol2, lRow2, nSortBy, System.Reflection.Missing.Value, System.Reflection.Missing.Value };
            MethodInfo methodInfo = typeof(RalraNoADO._DSpreadSheet).GetMethod("Sort");
            // Invoke returns object, which is unboxed to bool. Exceptions from ocx arrive wrapped
            // in TargetInvocationException.
            return (bool)methodInfo.Invoke(ocx, objArray);
        }
        /// <summary>
        /// sortKeys and sortKeyOrders go by ref, so ocx can write back into the caller's variables.
        /// </summary>
        public virtual bool Sort(int lCol, int lRow, int lCol2, int lRow2, RalraNoADO.SortByConstants nSortBy, ref object sortKeys, ref object sortKeyOrders) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Sort", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.Sort(lCol, lRow, lCol2, lRow2, nSortBy, ref sortKeys, ref sortKeyOrders);
        }
        /// <summary>
        /// Same six-value layout as CopyRange, sent to ocx's swap operation.
        /// </summary>
        public virtual void SwapRange(int lCol, int lRow, int lCol2, int lRow2, int lColDest, int lRowDest) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SwapRange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SwapRange(lCol, lRow, lCol2, lRow2, lColDest, lRowDest);
        }
        /// <summary>
        /// Identifies the cell by column and row only; which items are cleared is left to ocx.
        /// </summary>
        public virtual void TypeComboBoxClear(int lCol, int lRow) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeComboBoxClear", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.TypeComboBoxClear(lCol, lRow);
        }
        /// <summary>
        /// nIndex is short, so item indexes above 32767 cannot be expressed.
        /// </summary>
        public virtual void TypeComboBoxRemoveItem(int lCol, int lRow, short nIndex) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeComboBoxRemoveItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.TypeComboBoxRemoveItem(lCol, lRow, nIndex);
        }
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        public virtual void VirtualRefresh() {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VirtualRefresh", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.VirtualRefresh();
        }
        /// <summary>
        /// Takes an anchor cell followed by column and row counts, not end coordinates. For
        /// example, AddCellSpan(2, 3, 2, 4) passes anchor column 2, row 3, with 2 columns and 4
        /// rows.
        /// </summary>
        public virtual bool AddCellSpan(int lCol, int lRow, int lNumCols, int lNumRows) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddCellSpan", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.AddCellSpan(lCol, lRow, lNumCols, lNumRows);
        }
        /// <summary>
        /// Returns a GetCellSpanConstants value and writes the anchor and size, the same four
        /// quantities AddCellSpan takes, into ref object parameters.
        /// </summary>
        public virtual RalraNoADO.GetCellSpanConstants GetCellSpan(int lCol, int lRow, ref object pvColAnchor, ref object pvRowAnchor, ref object pvNumCols, ref object pvNumRows) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCellSpan", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetCellSpan(lCol, lRow, ref pvColAnchor, ref pvRowAnchor, ref pvNumCols, ref pvNumRows);
        }
        /// <summary>
        /// Typed counterpart of ScriptExportRangeToXMLBuffer, with buff as ref string, so the
        /// result is read directly as a string.
        /// </summary>
        public virtual bool ExportRangeToXMLBuffer(int col, int row, int col2, int row2, string root, string collection, ref string buff, RalraNoADO.ExportToXMLConstants flags, string logFile) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExportRangeToXMLBuffer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ExportRangeToXMLBuffer(col, row, col2, row2, root, collection, ref buff, flags, logFile);
        }
        /// <summary>
        /// page is short, so page numbers above 32767 cannot be requested. The first five arguments
        /// match OwnerPrintPageCount.
        /// </summary>
        public virtual bool OwnerPrintDraw(int hDC, int left, int top, int right, int bottom, short page) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OwnerPrintDraw", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.OwnerPrintDraw(hDC, left, top, right, bottom, page);
        }
        /// <summary>
        /// pageCount is ref short, so the count returned through it is limited to the short range.
        /// </summary>
        public virtual bool OwnerPrintPageCount(int hDC, int left, int top, int right, int bottom, ref short pageCount) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OwnerPrintPageCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.OwnerPrintPageCount(hDC, left, top, right, bottom, ref pageCount);
        }
        /// <summary>
        /// Range corners come first, then the file and the three delimiters, with flags and logFile
        /// last. ExportRangeToTextFileU uses this same order.
        /// </summary>
        public virtual bool ExportRangeToTextFile(int col, int row, int col2, int row2, string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.ExportRangeToTextFileConstants flags, string logFile) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExportRangeToTextFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ExportRangeToTextFile(col, row, col2, row2, fileName, cellDelim, colDelim, rowDelim, flags, logFile);
        }
        /// <summary>
        /// Same as ExportRangeToTextFile but without the range, so the first four arguments are
        /// absent.
        /// </summary>
        public virtual bool ExportToTextFile(string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.ExportToTextFileConstants flags, string logFile) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExportToTextFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ExportToTextFile(fileName, cellDelim, colDelim, rowDelim, flags, logFile);
        }
        /// <summary>
        /// Takes the same file, three-delimiter, flags and log layout as ExportToTextFile, but uses
        /// LoadTextFileConstants for the flags.
        /// </summary>
        public virtual bool LoadTextFile(string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.LoadTextFileConstants flags, string logFile) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadTextFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.LoadTextFile(fileName, cellDelim, colDelim, rowDelim, flags, logFile);
        }
        /// <summary>
        /// Takes six plain strings. GetCalTextOverride returns the same six strings, each followed
        /// by a length.
        /// </summary>
        public virtual void SetCalTextOverride(string shortDays, string longDays, string shortMonths, string longMonths, string okText, string cancelText) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCalTextOverride", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetCalTextOverride(shortDays, longDays, shortMonths, longMonths, okText, cancelText);
        }
        /// <summary>
        /// Twelve ref parameters, each string followed by its short length, so a length above 32767
        /// cannot be reported.
        /// </summary>
        public virtual void GetCalTextOverride(ref string shortDays, ref short lenShortDays, ref string longDays, ref short lenLongDays, ref string shortMonths, ref short lenShortMonths, ref string longMonths, ref short lenLongMonths, ref string okText, ref short lenOkText, ref string cancelText, ref short lenCancelText) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCalTextOverride", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GetCalTextOverride(ref shortDays, ref lenShortDays, ref longDays, ref lenLongDays, ref shortMonths, ref lenShortMonths, ref longMonths, ref lenLongMonths, ref okText, ref lenOkText, ref cancelText, ref lenCancelText);
        }
        /// <summary>
        /// Form without the Ext suffix and without a sheet argument; col and row come back as boxed
        /// values.
        /// </summary>
        public virtual void ScriptCFGetCellParam(short param, ref object col, ref object row) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptCFGetCellParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptCFGetCellParam(param, ref col, ref row);
        }
        /// <summary>
        /// ocx's result is cast to double before being returned, and paramValue also travels by
        /// ref.
        /// </summary>
        public virtual double ScriptCFGetDoubleParamExt(short param, ref object paramValue) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptCFGetDoubleParamExt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return (double)ocx.ScriptCFGetDoubleParamExt(param, ref paramValue);
        }
        /// <summary>
        /// The bool comes from ocx, and type and status arrive by ref as boxed values.
        /// </summary>
        public virtual bool ScriptCFGetParamInfo(short param, ref object type, ref object status) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptCFGetParamInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ScriptCFGetParamInfo(param, ref type, ref status);
        }
        /// <summary>
        /// Range form of ScriptCFGetCellParam, adding col2 and row2; all four are ref object.
        /// </summary>
        public virtual void ScriptCFGetRangeParam(short param, ref object col, ref object row, ref object col2, ref object row2) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptCFGetRangeParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptCFGetRangeParam(param, ref col, ref row, ref col2, ref row2);
        }
        /// <summary>
        /// width goes in as a float, and the twips result comes back only through the ref object,
        /// not as a return value.
        /// </summary>
        public virtual void ScriptColWidthToTwips(float width, ref object twips) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptColWidthToTwips", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptColWidthToTwips(width, ref twips);
        }
        /// <summary>
        /// Both coordinates come back by ref as boxed values; nothing is returned.
        /// </summary>
        public virtual void ScriptGetBottomRightCell(ref object col, ref object row) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptGetBottomRightCell", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptGetBottomRightCell(ref col, ref row);
        }
        /// <summary>
        /// Here col and row come first as ref outputs, and the x and y inputs come last.
        /// </summary>
        public virtual void ScriptGetCellFromScreenCoord(ref object col, ref object row, int x, int y) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptGetCellFromScreenCoord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptGetCellFromScreenCoord(ref col, ref row, x, y);
        }
        /// <summary>
        /// Returns ocx's bool, while x, y, width and height come back by ref as boxed values.
        /// </summary>
        public virtual bool ScriptGetCellPos(int col, int row, ref object x, ref object y, ref object width, ref object height) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptGetCellPos", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ScriptGetCellPos(col, row, ref x, ref y, ref width, ref height);
        }
        /// <summary>
        /// width and height come back by ref as boxed values.
        /// </summary>
        public virtual void ScriptGetClientArea(ref object width, ref object height) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptGetClientArea", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptGetClientArea(ref width, ref height);
        }
        /// <summary>
        /// Same shape as ScriptGetLastValidCell; col and row arrive boxed.
        /// </summary>
        public virtual void ScriptGetFirstValidCell(ref object col, ref object row) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptGetFirstValidCell", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptGetFirstValidCell(ref col, ref row);
        }
        /// <summary>
        /// Returns ocx's bool, and the two settings come back by ref as boxed values.
        /// </summary>
        public virtual bool ScriptGetIteration(ref object maxIterations, ref object maxChange) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptGetIteration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ScriptGetIteration(ref maxIterations, ref maxChange);
        }
        /// <summary>
        /// Counterpart of ScriptGetFirstValidCell with the same two ref object outputs.
        /// </summary>
        public virtual void ScriptGetLastValidCell(ref object col, ref object row) {
            if(ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScriptGetLastValidCell", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ScriptGetLastValidCell(ref col, ref row);
        }
    }
}
