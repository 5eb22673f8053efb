/*
 * Forwards calls from WinForms code to the spreadsheet object held in ocx, and declares the events
 * a form can subscribe to on this control. Each method first checks ocx and, when it is null,
 * throws AxHost.InvalidActiveXStateException carrying the method name and MethodInvoke, so a call
 * made while ocx is unset fails with a WinForms exception instead of a NullReferenceException.
 * After that check the arguments reach ocx unchanged and in the order received, and ocx's result
 * is returned unchanged. GetFontHandle is the one exception: it first turns a System.Drawing.Font
 * into the COM font type ocx expects. Parameters marked ref let ocx write values back into the
 * caller's own variables.
 */
namespace AxRalraNoADO {
    using System.Windows.Forms;
    using System.Drawing;
    
    
    public partial class AxralraNo : AxHost {
        /// <summary>Occurs when the DragDropBlock event occurs</summary>
        public event _DSpreadEvents_DragDropBlockEventHandler DragDropBlock;
        /// <summary>Occurs when the DrawItem event occurs</summary>
        public event _DSpreadEvents_DrawItemEventHandler DrawItem;
        /// <summary>Occurs when the EditError event occurs</summary>
        public event _DSpreadEvents_EditErrorEventHandler EditError;
        /// <summary>Occurs when the EditModeEvent event occurs</summary>
        public event _DSpreadEvents_EditModeEventHandler EditModeEvent;
        /// <summary>Occurs when the EnterRow event occurs</summary>
        public event _DSpreadEvents_EnterRowEventHandler EnterRow;
        /// <summary>Occurs when the LeaveCell event occurs</summary>
        public event _DSpreadEvents_LeaveCellEventHandler LeaveCell;
        /// <summary>Occurs when the LeaveRow event occurs</summary>
        public event _DSpreadEvents_LeaveRowEventHandler LeaveRow;
        /// <summary>Occurs when the PrintAbort event occurs</summary>
        public event _DSpreadEvents_PrintAbortEventHandler PrintAbort;
        /// <summary>Occurs when the QueryAdvance event occurs</summary>
        public event _DSpreadEvents_QueryAdvanceEventHandler QueryAdvance;
        /// <summary>Occurs when the QueryData event occurs</summary>
        public event _DSpreadEvents_QueryDataEventHandler QueryData;
        /// <summary>Occurs when the RightClick event occurs</summary>
        public event _DSpreadEvents_RightClickEventHandler RightClick;
        /// <summary>Occurs when the RowHeightChange event occurs</summary>
        public event _DSpreadEvents_RowHeightChangeEventHandler RowHeightChange;
        /// <summary>Occurs when the SelChange event occurs</summary>
        public event _DSpreadEvents_SelChangeEventHandler SelChange;
        /// <summary>Occurs when the TopLeftChange event occurs</summary>
        public event _DSpreadEvents_TopLeftChangeEventHandler TopLeftChange;
        /// <summary>Occurs when the UserFormulaEntered event occurs</summary>
        public event _DSpreadEvents_UserFormulaEnteredEventHandler UserFormulaEntered;
        /// <summary>Occurs when the VirtualClearData event occurs</summary>
        public event _DSpreadEvents_VirtualClearDataEventHandler VirtualClearData;
        /// <summary>Occurs when the PrintMsgBox event occurs</summary>
        public event _DSpreadEvents_PrintMsgBoxEventHandler PrintMsgBox;
        /// <summary>Occurs when the ComboCloseUp event occurs</summary>
        public event _DSpreadEvents_ComboCloseUpEventHandler ComboCloseUp;
        /// <summary>Occurs when the ComboDropDown event occurs</summary>
        public event _DSpreadEvents_ComboDropDownEventHandler ComboDropDown;
        /// <summary>Occurs when the ComboSelChange event occurs</summary>
        public event _DSpreadEvents_ComboSelChangeEventHandler ComboSelChange;
        /// <summary>Occurs when the TextTipFetch event occurs</summary>
        public event _DSpreadEvents_TextTipFetchEventHandler TextTipFetch;
        /// <summary>Occurs when the EditChange event occurs</summary>
        public event _DSpreadEvents_EditChangeEventHandler EditChange;
        /// <summary>
        /// Passes the target file, sheet name, log file name and flag set straight to ocx. The bool
        /// returned is ocx's own answer; nothing here inspects, creates or deletes any file.
        /// </summary>
        public virtual bool ExportToExcelEx(string fileName, string sheetName, string logFileName, RalraNoADO.ExcelSaveFlagConstants flags) {
            if ((this.ocx == null)) {
                // The exception carries this method's name, so the failing call can be told apart
                // from the many other identical guards. The check has to come before the next
                // statement, which dereferences ocx.
                throw new AxHost.InvalidActiveXStateException("ExportToExcelEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExportToExcelEx(fileName, sheetName, logFileName, flags);
        }
        
        /// <summary>
        /// Differs from ExportToExcelEx only in having no sheetName. The three remaining arguments
        /// reach ocx in the same relative order.
        /// </summary>
        public virtual bool ExportExcelBookEx(string fileName, string logFileName, RalraNoADO.ExcelSaveFlagConstants flags) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ExportExcelBookEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExportExcelBookEx(fileName, logFileName, flags);
        }
        
        /// <summary>
        /// Takes 29 colour values as plain ints and hands them to ocx by position. Swapping two
        /// neighbouring arguments still compiles but recolours the wrong part, so callers must
        /// match this exact list when it is edited. No System.Drawing.Color conversion happens
        /// here; each int must already hold whatever form ocx expects.
        /// </summary>
        public virtual bool SetEnhancedSheetTabColors(int clrNormalUpperStartColor, int clrNormalUpperEndColor, int clrNormalLowerStartColor, int clrNormalLowerEndColor, int clrHoverUpperStartColor, int clrHoverUpperEndColor, int clrHoverLowerStartColor, int clrHoverLowerEndColor, int clrTabOuterBorderColor, int clrTabInnerBorderColor, int clrButtonUpperNormalStartColor, int clrButtonUpperNormalEndColor, int clrButtonLowerNormalStartColor, int clrButtonLowerNormalEndColor, int clrButtonUpperHoverStartColor, int clrButtonUpperHoverEndColor, int clrButtonLowerHoverStartColor, int clrButtonLowerHoverEndColor, int clrButtonUpperPushedStartColor, int clrButtonUpperPushedEndColor, int clrButtonLowerPushedStartColor, int clrButtonLowerPushedEndColor, int clrArrowColor, int clrBackColorStartColor, int clrBackColorEndColor, int clrSplitBoxStartColor, int clrSplitBoxEndColor, int clrSheetTabForeColor, int clrSheetTabActiveForeColor) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetEnhancedSheetTabColors", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetEnhancedSheetTabColors(clrNormalUpperStartColor, clrNormalUpperEndColor, clrNormalLowerStartColor, clrNormalLowerEndColor, clrHoverUpperStartColor, clrHoverUpperEndColor, clrHoverLowerStartColor, clrHoverLowerEndColor, clrTabOuterBorderColor, clrTabInnerBorderColor, clrButtonUpperNormalStartColor, clrButtonUpperNormalEndColor, clrButtonLowerNormalStartColor, clrButtonLowerNormalEndColor, clrButtonUpperHoverStartColor, clrButtonUpperHoverEndColor, clrButtonLowerHoverStartColor, clrButtonLowerHoverEndColor, clrButtonUpperPushedStartColor, clrButtonUpperPushedEndColor, clrButtonLowerPushedStartColor, clrButtonLowerPushedEndColor, clrArrowColor, clrBackColorStartColor, clrBackColorEndColor, clrSplitBoxStartColor, clrSplitBoxEndColor, clrSheetTabForeColor, clrSheetTabActiveForeColor);
        }
        
        /// <summary>
        /// Takes 16 int colours. The button groups here run normal, pushed, then hover, while
        /// SetEnhancedSheetTabColors lists its button colours as normal, hover, then pushed. An
        /// argument list copied from one method to the other therefore needs reordering.
        /// </summary>
        public virtual bool SetEnhancedScrollBarColors(int clrTrackColor, int clrArrowColor, int clrUpperNormalStartColor, int clrUpperNormalEndColor, int clrLowerNormalStartColor, int clrLowerNormalEndColor, int clrUpperPushedStartColor, int clrUpperPushedEndColor, int clrLowerPushedStartColor, int clrLowerPushedEndColor, int clrUpperHoverStartColor, int clrUpperHoverEndColor, int clrLowerHoverStartColor, int clrLowerHoverEndColor, int clrHoverButtonBorderColor, int clrButtonBorderColor) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetEnhancedScrollBarColors", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetEnhancedScrollBarColors(clrTrackColor, clrArrowColor, clrUpperNormalStartColor, clrUpperNormalEndColor, clrLowerNormalStartColor, clrLowerNormalEndColor, clrUpperPushedStartColor, clrUpperPushedEndColor, clrLowerPushedStartColor, clrLowerPushedEndColor, clrUpperHoverStartColor, clrUpperHoverEndColor, clrLowerHoverStartColor, clrLowerHoverEndColor, clrHoverButtonBorderColor, clrButtonBorderColor);
        }
        
        /// <summary>
        /// Has exactly the same ten-parameter list as SetEnhancedRowHeaderColors, so one set of ten
        /// values can be passed to both. The two methods differ only in which ocx method receives
        /// the values.
        /// </summary>
        public virtual bool SetEnhancedColumnHeaderColors(int clrSelectedHoverUpperColor, int clrSelectedHoverLowerColor, int clrSelectedUpperColor, int clrSelectedLowerColor, int clrHoverUpperColor, int clrHoverLowerColor, int clrUpperColor, int clrLowerColor, int clrSelectedBorderColor, int clrBorderColor) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetEnhancedColumnHeaderColors", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetEnhancedColumnHeaderColors(clrSelectedHoverUpperColor, clrSelectedHoverLowerColor, clrSelectedUpperColor, clrSelectedLowerColor, clrHoverUpperColor, clrHoverLowerColor, clrUpperColor, clrLowerColor, clrSelectedBorderColor, clrBorderColor);
        }
        
        /// <summary>
        /// Row-header twin of SetEnhancedColumnHeaderColors, with selected-hover, selected, hover,
        /// plain, then the two border colours.
        /// </summary>
        public virtual bool SetEnhancedRowHeaderColors(int clrSelectedHoverUpperColor, int clrSelectedHoverLowerColor, int clrSelectedUpperColor, int clrSelectedLowerColor, int clrHoverUpperColor, int clrHoverLowerColor, int clrUpperColor, int clrLowerColor, int clrSelectedBorderColor, int clrBorderColor) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetEnhancedRowHeaderColors", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetEnhancedRowHeaderColors(clrSelectedHoverUpperColor, clrSelectedHoverLowerColor, clrSelectedUpperColor, clrSelectedLowerColor, clrHoverUpperColor, clrHoverLowerColor, clrUpperColor, clrLowerColor, clrSelectedBorderColor, clrBorderColor);
        }
        
        /// <summary>
        /// Six colours given in normal/hover pairs: back colour, triangle colour, then triangle
        /// border colour.
        /// </summary>
        public virtual bool SetEnhancedCornerColors(int backColor, int hoverBackColor, int triangleColor, int triangleHoverColor, int triangleBorderColor, int triangleHoverBorderColor) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetEnhancedCornerColors", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetEnhancedCornerColors(backColor, hoverBackColor, triangleColor, triangleHoverColor, triangleBorderColor, triangleHoverBorderColor);
        }
        
        /// <summary>
        /// Queries ocx on every call and caches nothing in this class, so the answer reflects ocx
        /// at the moment of the call.
        /// </summary>
        public virtual bool IsVerticalScrollBarVisible() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("IsVerticalScrollBarVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsVerticalScrollBarVisible();
        }
        
        /// <summary>
        /// Horizontal counterpart of IsVerticalScrollBarVisible, with the same uncached, per-call
        /// query to ocx.
        /// </summary>
        public virtual bool IsHorizontalScrollBarVisible() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("IsHorizontalScrollBarVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsHorizontalScrollBarVisible();
        }
        
        /// <summary>
        /// appendFlag is the only argument that is not a string. The CSS file and the four class
        /// names go to ocx as given, with no check here that they are present or valid.
        /// </summary>
        public virtual bool ExportToHTMLEx(string fileName, bool appendFlag, string logFile, string titleStr, string cssFile, string tableClass, string tRClass, string tDClass, string tHClass) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ExportToHTMLEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExportToHTMLEx(fileName, appendFlag, logFile, titleStr, cssFile, tableClass, tRClass, tDClass, tHClass);
        }
        
        /// <summary>
        /// The range corners come first, in col, row, col2, row2 order. For example,
        /// ExportRangeToHTMLEx(2, 3, 4, 10, ...) passes column 2, row 3 as one corner and column 4,
        /// row 10 as the other. The same nine arguments that ExportToHTMLEx takes then follow.
        /// </summary>
        public virtual bool ExportRangeToHTMLEx(int col, int row, int col2, int row2, string fileName, bool appendFlag, string logFile, string titleStr, string cssFile, string tableClass, string tRClass, string tDClass, string tHClass) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ExportRangeToHTMLEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExportRangeToHTMLEx(col, row, col2, row2, fileName, appendFlag, logFile, titleStr, cssFile, tableClass, tRClass, tDClass, tHClass);
        }
        
        /// <summary>
        /// Returns ocx's result typed only as object. LoadFromBuffer and LoadBlockFromBuffer both
        /// take object by ref, so a value from here can be handed to them without any conversion.
        /// </summary>
        public virtual object SaveToBuffer() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveToBuffer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveToBuffer();
        }
        
        /// <summary>
        /// buff is passed by ref, so ocx may replace the caller's variable. The caller must
        /// therefore pass an assignable variable, not an expression.
        /// </summary>
        public virtual bool LoadFromBuffer(ref object buff) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadFromBuffer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadFromBuffer(ref buff);
        }
        
        /// <summary>
        /// The two bools decide whether column and row information are saved with the block. They
        /// are forwarded after the four corner values.
        /// </summary>
        public virtual object SaveBlockToBuffer(int col, int row, int col2, int row2, bool fSaveColInfo, bool fSaveRowInfo) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveBlockToBuffer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveBlockToBuffer(col, row, col2, row2, fSaveColInfo, fSaveRowInfo);
        }
        
        /// <summary>
        /// Takes the target corners before the buffer. No comparison between the buffer's contents
        /// and the col..col2, row..row2 range is made in this method; ocx receives both as given.
        /// </summary>
        public virtual bool LoadBlockFromBuffer(int col, int row, int col2, int row2, ref object buff) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadBlockFromBuffer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadBlockFromBuffer(col, row, col2, row2, ref buff);
        }
        
        /// <summary>
        /// Registers a cell type under name with four capability flags, in the same order
        /// GetCustomCellType reads them back. ocx's bool result is returned as is.
        /// </summary>
        public virtual bool AddCustomCellType(string name, bool editable, bool canOverflow, bool canBeOverflown, bool useRendererControl) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddCustomCellType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddCustomCellType(name, editable, canOverflow, canBeOverflown, useRendererControl);
        }
        
        /// <summary>
        /// Identifies the type by the same name string that was given to AddCustomCellType.
        /// </summary>
        public virtual bool RemoveCustomCellType(string name) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RemoveCustomCellType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RemoveCustomCellType(name);
        }
        
        /// <summary>
        /// prevName goes in by value and name by ref, so only name can carry a value back from ocx
        /// to the caller.
        /// </summary>
        public virtual bool EnumCustomCellType(string prevName, ref string name) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnumCustomCellType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.EnumCustomCellType(prevName, ref name);
        }
        
        /// <summary>
        /// Reads back the four flags that AddCustomCellType takes, in the same order. Because these
        /// are ref rather than out, the variables' current values are also sent to ocx.
        /// </summary>
        public virtual bool GetCustomCellType(string name, ref bool editable, ref bool canOverflow, ref bool canBeOverflown, ref bool useRendererControl) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetCustomCellType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCustomCellType(name, ref editable, ref canOverflow, ref canBeOverflown, ref useRendererControl);
        }
        
        /// <summary>
        /// Looks up by name and style and returns whatever object ocx produces, untyped; the caller
        /// must cast it to the type it needs.
        /// </summary>
        public virtual object GetCustomEditor(string name, int style) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetCustomEditor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCustomEditor(name, style);
        }
        
        /// <summary>
        /// Same name-and-style lookup as GetCustomEditor, routed to ocx's renderer method instead.
        /// </summary>
        public virtual object GetCustomRenderer(string name, int style) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetCustomRenderer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCustomRenderer(name, style);
        }
        
        /// <summary>
        /// ctrl is typed object, so nothing at compile time ties it to a particular control type.
        /// hDC and the four edge values are plain ints forwarded unchanged.
        /// </summary>
        public virtual bool PaintControl(object ctrl, int hDC, int left, int top, int right, int bottom, bool clientOnly) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("PaintControl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.PaintControl(ctrl, hDC, left, top, right, bottom, clientOnly);
        }
        
        /// <summary>
        /// The ocx check runs before any font conversion, so a null ocx is reported even when the
        /// font argument is also bad.
        /// </summary>
        public virtual int GetFontHandle(System.Drawing.Font font) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetFontHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // GetIFontFromFont builds a COM font from the managed Font. The explicit cast to
            // stdole.StdFont throws InvalidCastException if the returned object lacks that
            // interface, and in that case ocx is never called.
            stdole.StdFont font_cast = ((stdole.StdFont)(GetIFontFromFont(font)));
            return this.ocx.GetFontHandle(font_cast);
        }
        
        /// <summary>
        /// sheet and excelSheet are short, so sheet indexes above 32767 cannot be expressed. The
        /// password and log file name pass through as given.
        /// </summary>
        public virtual bool OpenExcel2007File(string fileName, string password, short sheet, short excelSheet, string logFileName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("OpenExcel2007File", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.OpenExcel2007File(fileName, password, sheet, excelSheet, logFileName);
        }
        
        /// <summary>
        /// The argument order differs from OpenExcel2007File: here flags sits between password and
        /// logFileName.
        /// </summary>
        public virtual bool SaveExcel2007File(string fileName, string password, RalraNoADO.SaveExcel2007FileFlagConstants flags, string logFileName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveExcel2007File", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveExcel2007File(fileName, password, flags, logFileName);
        }
        
        /// <summary>
        /// Returns an IsExcel2007FileConstants value rather than a bool, so callers compare against
        /// the enum's members instead of testing true or false.
        /// </summary>
        public virtual RalraNoADO.IsExcel2007FileConstants IsExcel2007File(string fileName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("IsExcel2007File", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsExcel2007File(fileName);
        }
        
        /// <summary>
        /// This declares a new virtual Refresh instead of overriding Control.Refresh. A call made
        /// through a Control-typed reference therefore runs the WinForms refresh, and only a call
        /// through an AxralraNo reference reaches ocx.
        /// </summary>
        public virtual void Refresh() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("Refresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Refresh();
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any failure reaches the caller only as an
        /// exception from the call into ocx.
        /// </summary>
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// Names the span by a single cell, given as column then row, rather than by a range.
        /// </summary>
        public virtual void RemoveCellSpan(int lCol, int lRow) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RemoveCellSpan", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveCellSpan(lCol, lRow);
        }
        
        /// <summary>
        /// Maps a string ID to a column number by asking ocx. The int comes back unchanged, so any
        /// not-found value is whatever ocx returns.
        /// </summary>
        public virtual int GetColFromID(string colID) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetColFromID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetColFromID(colID);
        }
        
        /// <summary>
        /// Takes three column numbers: the first and last source column, then the destination. For
        /// example, (2, 4, 10) passes source columns 2 to 4 and destination column 10.
        /// </summary>
        public virtual void CopyColRange(int lCol, int lCol2, int lColDest) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CopyColRange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CopyColRange(lCol, lCol2, lColDest);
        }
        
        /// <summary>
        /// Row version of CopyColRange, keeping the same first, last, destination order.
        /// </summary>
        public virtual void CopyRowRange(int lRow, int lRow2, int lRowDest) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CopyRowRange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CopyRowRange(lRow, lRow2, lRowDest);
        }
        
        /// <summary>
        /// Same three-number layout as CopyColRange, sent to ocx's move operation instead of its
        /// copy.
        /// </summary>
        public virtual void MoveColRange(int lCol, int lCol2, int lColDest) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("MoveColRange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.MoveColRange(lCol, lCol2, lColDest);
        }
        
        /// <summary>
        /// Row version of MoveColRange, with the same first, last, destination order.
        /// </summary>
        public virtual void MoveRowRange(int lRow, int lRow2, int lRowDest) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("MoveRowRange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.MoveRowRange(lRow, lRow2, lRowDest);
        }
        
        /// <summary>
        /// Same three-number layout as CopyColRange, sent to ocx's swap operation.
        /// </summary>
        public virtual void SwapColRange(int lCol, int lCol2, int lColDest) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SwapColRange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SwapColRange(lCol, lCol2, lColDest);
        }
        
        /// <summary>
        /// Row version of SwapColRange, with the same argument order.
        /// </summary>
        public virtual void SwapRowRange(int lRow, int lRow2, int lRowDest) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SwapRowRange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SwapRowRange(lRow, lRow2, lRowDest);
        }
        
        /// <summary>
        /// Searches one column between lRowStart and lRowEnd. The int result is ocx's, returned
        /// unmodified, and searchFlags is passed through as the enum value.
        /// </summary>
        public virtual int SearchCol(int lCol, int lRowStart, int lRowEnd, string text, RalraNoADO.SearchFlagsConstants searchFlags) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SearchCol", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SearchCol(lCol, lRowStart, lRowEnd, text, searchFlags);
        }
        
        /// <summary>
        /// Mirror of SearchCol with the roles of rows and columns exchanged.
        /// </summary>
        public virtual int SearchRow(int lRow, int lColStart, int lColEnd, string text, RalraNoADO.SearchFlagsConstants searchFlags) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SearchRow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SearchRow(lRow, lColStart, lColEnd, text, searchFlags);
        }
        
        /// <summary>
        /// Together with set_EventEnabled, this exposes a setting indexed by a short event ID as a
        /// pair of methods, because C# has no named indexed properties.
        /// </summary>
        public virtual bool get_EventEnabled(short eventID) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_EventEnabled", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_EventEnabled(eventID);
        }
        
        /// <summary>
        /// param0 is the new value for eventID. The getter reads back from ocx, not from this
        /// class, so nothing is stored here between the two calls.
        /// </summary>
        public virtual void set_EventEnabled(short eventID, bool param0) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("set_EventEnabled", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_EventEnabled(eventID, param0);
        }
        
        /// <summary>
        /// Same argument list and order as ExportRangeToTextFile in the sheet methods; only the ocx
        /// method that receives them differs.
        /// </summary>
        public virtual bool ExportRangeToTextFileU(int col, int row, int col2, int row2, string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.ExportRangeToTextFileConstants flags, string logFile) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ExportRangeToTextFileU", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExportRangeToTextFileU(col, row, col2, row2, fileName, cellDelim, colDelim, rowDelim, flags, logFile);
        }
        
        /// <summary>
        /// Same argument list and order as ExportToTextFile; only the target ocx method differs.
        /// </summary>
        public virtual bool ExportToTextFileU(string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.ExportToTextFileConstants flags, string logFile) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ExportToTextFileU", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ExportToTextFileU(fileName, cellDelim, colDelim, rowDelim, flags, logFile);
        }
        
        /// <summary>
        /// Takes only a file name. Unlike ExportToTextFileU, it offers no delimiter, flag or log
        /// arguments.
        /// </summary>
        public virtual bool SaveTabFileU(string fileName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveTabFileU", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveTabFileU(fileName);
        }
    }
}
