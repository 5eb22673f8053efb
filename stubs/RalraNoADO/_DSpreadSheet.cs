// Stand-in for the Spread ActiveX control's COM interop assembly (the RalraNoADO type library, imported by tlbimp).
// It declares only what the AxralraNo wrapper (003_AxInteropRalraNoADO) uses.
namespace RalraNoADO
{
    /// <summary>The control's dispatch interface: the properties and methods the wrapper forwards to.</summary>
    public interface _DSpreadSheet
    {
        /// <summary>
        /// This interface has none of the ComImport, Guid, InterfaceType or DispId attributes that
        /// a tlbimp import of the control's dispatch interface carries, so an object of the real
        /// ActiveX control cannot be cast to it.
        /// </summary>
        RalraNoADO.ScrollBarTrackConstants ScrollBarTrack { get; set; }
        RalraNoADO.TypeVAlignConstants TypeVAlign { get; set; }
        RalraNoADO.ClipboardOptionsConstants ClipboardOptions { get; set; }
        bool PrintSmartPrint { get; set; }
        RalraNoADO.PrintPageOrderConstants PrintPageOrder { get; set; }
        int PrintPageCount { get; set; }
        int PrintFirstPageNumber { get; set; }
        int PrintNextPageBreakCol { get; set; }
        int PrintNextPageBreakRow { get; set; }
        int TypeComboBoxhWnd { get; set; }
        uint SelBackColor { get; set; }
        uint SelForeColor { get; set; }
        short TwoDigitYearMax { get; set; }
        RalraNoADO.OLEDropModeConstants OLEDropMode { get; set; }
        string DataMember { get; set; }
        string CellNote { get; set; }
        RalraNoADO.UserColActionConstants UserColAction { get; set; }
        RalraNoADO.ShowScrollTipsConstants ShowScrollTips { get; set; }
        RalraNoADO.CellNoteIndicatorConstants CellNoteIndicator { get; set; }
        bool TypeEllipses { get; set; }
        bool ScriptEnhanced { get; set; }
        RalraNoADO.MergeConstants ColMerge { get; set; }
        RalraNoADO.MergeConstants RowMerge { get; set; }
        string ColID { get; set; }
        int RowHeaderCols { get; set; }
        int RowHeadersAutoTextIndex { get; set; }
        int ColHeaderRows { get; set; }
        int ColHeadersAutoTextIndex { get; set; }
        int ColHeadersUserSortIndex { get; set; }
        RalraNoADO.TypeComboAutoSearchConstants TypeComboBoxAutoSearch { get; set; }
        double TypeSpinInc { get; set; }
        bool TypeSpinWrap { get; set; }
        bool TypeNegRed { get; set; }
        double TypeCurrencyMin { get; set; }
        double TypeCurrencyMax { get; set; }
        string TypeCurrencyDecimal { get; set; }
        string TypeCurrencySeparator { get; set; }
        string TypeCurrencySymbol { get; set; }
        bool MoveActiveOnFocus { get; set; }
        int MultiSelCount { get; set; }
        int MultiSelIndex { get; set; }
        bool NoBeep { get; set; }
        bool NoBorder { get; set; }
        RalraNoADO.OperationModeConstants OperationMode { get; set; }
        RalraNoADO.PositionConstants Position { get; set; }
        string PrintAbortMsg { get; set; }
        bool PrintBorder { get; set; }
        bool PrintColHeaders { get; set; }
        bool PrintColor { get; set; }
        string PrintFooter { get; set; }
        bool PrintGrid { get; set; }
        string PrintHeader { get; set; }
        string PrintJobName { get; set; }
        int PrintMarginBottom { get; set; }
        int PrintMarginLeft { get; set; }
        int PrintMarginRight { get; set; }
        int PrintMarginTop { get; set; }
        short PrintPageEnd { get; set; }
        short PrintPageStart { get; set; }
        bool PrintRowHeaders { get; set; }
        bool PrintShadows { get; set; }
        RalraNoADO.PrintTypeConstants PrintType { get; set; }
        bool PrintUseDataMax { get; set; }
        bool ProcessTab { get; set; }
        bool Protect { get; set; }
        bool ReDraw { get; set; }
        bool RestrictCols { get; set; }
        bool RestrictRows { get; set; }
        bool RetainSelBlock { get; set; }
        int Row { get; set; }
        int Row2 { get; set; }
        RalraNoADO.HeaderDisplayConstants RowHeaderDisplay { get; set; }
        bool RowHidden { get; set; }
        bool RowPageBreak { get; set; }
        int RowsFrozen { get; set; }
        bool ScrollBarExtMode { get; set; }
        bool ScrollBarMaxAlign { get; set; }
        RalraNoADO.ScrollBarsConstants ScrollBars { get; set; }
        int ColLetterToNumber(string headerLetter);
        void DataRefresh();
        bool ImportExcelBook(string fileName, string logFileName);
        bool ExportExcelBook(string fileName, string logFileName);
        bool InsertSheets(short sheetIndex, short sheetCnt);
        bool DeleteSheets(short sheetIndex, short sheetCnt);
        bool MoveSheets(short sheetSrc, short sheetCnt, short sheetDest);
        bool ResetSheet(short sheet);
        stdole.StdPicture LoadPicture(string fileName, RalraNoADO.PictureTypeConstants pictType);
        stdole.StdPicture LoadResPicture(int hInstance, string resourceName, string resourceType, RalraNoADO.PictureTypeConstants pictType);
        stdole.StdPicture LoadPictureBuffer(ref object buffer, ref object size, RalraNoADO.PictureTypeConstants pictType);
        bool SavePicture(stdole.StdPicture picture, string fileName, RalraNoADO.PictureTypeConstants pictType);
        bool SavePictureBuffer(stdole.StdPicture picture, RalraNoADO.PictureTypeConstants pictType, ref object buffer, ref object size);
        void CFGetCellParamExt(short param, ref short sheet, ref int col, ref int row);
        void CFGetRangeParamExt(short param, ref short sheet, ref int col, ref int row, ref int col2, ref int row2);
        void ScriptCFGetCellParamExt(short param, ref object sheet, ref object col, ref object row);
        void ScriptCFGetRangeParamExt(short param, ref object sheet, ref object col, ref object row, ref object col2, ref object row2);
        bool ScriptExportRangeToXMLBuffer(int col, int row, int col2, int row2, string root, string collection, ref object buff, RalraNoADO.ExportToXMLConstants flags, string logFile);
        int ScriptOwnerPrintPageCount(int hDC, int left, int top, int right, int bottom, ref object pageCount);
        void ScriptGetCalTextOverride(ref object shortDays, ref object lenShortDays, ref object longDays, ref object lenLongDays, ref object shortMonths, ref object lenShortMonths, ref object longMonths, ref object lenLongMonths, ref object okText, ref object lenOkText, ref object cancelText, ref object lenCancelText);
        void PrintSheet(ref object flags);
        void AddSelection(int lCol, int lRow, int lCol2, int lRow2);
        void ClearRange(int lCol, int lRow, int lCol2, int lRow2, bool bDataOnly);
        void ClearSelection();
        void ClipboardCopy();
        void ClipboardCut();
        void ClipboardPaste();
        void CopyRange(int lCol, int lRow, int lCol2, int lRow2, int lColDest, int lRowDest);
        void DeleteCols(int lCol, int lNumCols);
        void DeleteRows(int lRow, int lNumRows);
        void DataSave();
        void GetCellBorder(int lCol, int lRow, RalraNoADO.CellBorderIndexConstants nIndex, ref object pcrColor, ref object pnStyle);
        void GetSelection(int lIndex, ref object plCol, ref object plRow, ref object plCol2, ref object plRow2);
        void InsertCols(int lCol, int lNumCols);
        void InsertRows(int lRow, int lNumRows);
        void MoveRange(int lCol, int lRow, int lCol2, int lRow2, int lColDest, int lRowDest);
        void ReCalc();
        void Reset();
        void SetActiveCell(int lCol, int lRow);
        void SetCellBorder(int lCol, int lRow, int lCol2, int lRow2, RalraNoADO.CellBorderIndexConstants nIndex, uint crColor, RalraNoADO.CellBorderStyleConstants nStyle);
        void SetSelection(int lCol, int lRow, int lCol2, int lRow2);
        void ShowCell(int lCol, int lRow, RalraNoADO.PositionConstants nPosition);
        bool Sort(int lCol, int lRow, int lCol2, int lRow2, RalraNoADO.SortByConstants nSortBy, ref object sortKeys, ref object sortKeyOrders);
        void SwapRange(int lCol, int lRow, int lCol2, int lRow2, int lColDest, int lRowDest);
        void TypeComboBoxClear(int lCol, int lRow);
        void TypeComboBoxRemoveItem(int lCol, int lRow, short nIndex);
        void VirtualRefresh();
        bool AddCellSpan(int lCol, int lRow, int lNumCols, int lNumRows);
        RalraNoADO.GetCellSpanConstants GetCellSpan(int lCol, int lRow, ref object pvColAnchor, ref object pvRowAnchor, ref object pvNumCols, ref object pvNumRows);
        bool ExportRangeToXMLBuffer(int col, int row, int col2, int row2, string root, string collection, ref string buff, RalraNoADO.ExportToXMLConstants flags, string logFile);
        bool OwnerPrintDraw(int hDC, int left, int top, int right, int bottom, short page);
        bool OwnerPrintPageCount(int hDC, int left, int top, int right, int bottom, ref short pageCount);
        bool ExportRangeToTextFile(int col, int row, int col2, int row2, string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.ExportRangeToTextFileConstants flags, string logFile);
        bool ExportToTextFile(string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.ExportToTextFileConstants flags, string logFile);
        bool LoadTextFile(string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.LoadTextFileConstants flags, string logFile);
        void SetCalTextOverride(string shortDays, string longDays, string shortMonths, string longMonths, string okText, string cancelText);
        void GetCalTextOverride(ref string shortDays, ref short lenShortDays, ref string longDays, ref short lenLongDays, ref string shortMonths, ref short lenShortMonths, ref string longMonths, ref short lenLongMonths, ref string okText, ref short lenOkText, ref string cancelText, ref short lenCancelText);
        void ScriptCFGetCellParam(short param, ref object col, ref object row);
        double ScriptCFGetDoubleParamExt(short param, ref object paramValue);
        bool ScriptCFGetParamInfo(short param, ref object type, ref object status);
        void ScriptCFGetRangeParam(short param, ref object col, ref object row, ref object col2, ref object row2);
        void ScriptColWidthToTwips(float width, ref object twips);
        void ScriptGetBottomRightCell(ref object col, ref object row);
        void ScriptGetCellFromScreenCoord(ref object col, ref object row, int x, int y);
        bool ScriptGetCellPos(int col, int row, ref object x, ref object y, ref object width, ref object height);
        void ScriptGetClientArea(ref object width, ref object height);
        void ScriptGetFirstValidCell(ref object col, ref object row);
        bool ScriptGetIteration(ref object maxIterations, ref object maxChange);
        void ScriptGetLastValidCell(ref object col, ref object row);
        short TypeComboBoxIndex { get; set; }
        string TypeComboBoxList { get; set; }
        string TypeComboBoxString { get; set; }
        bool TypeDateCentury { get; set; }
        RalraNoADO.TypeDateFormatConstants TypeDateFormat { get; set; }
        string TypeDateMax { get; set; }
        string TypeDateMin { get; set; }
        short TypeDateSeparator { get; set; }
        RalraNoADO.TypeEditCharCaseConstants TypeEditCharCase { get; set; }
        RalraNoADO.TypeEditCharSetConstants TypeEditCharSet { get; set; }
        int TypeEditLen { get; set; }
        bool TypeEditMultiLine { get; set; }
        bool TypeEditPassword { get; set; }
        short TypeFloatCurrencyChar { get; set; }
        short TypeFloatDecimalChar { get; set; }
        short TypeFloatDecimalPlaces { get; set; }
        double TypeFloatMax { get; set; }
        double TypeFloatMin { get; set; }
        bool TypeFloatMoney { get; set; }
        bool TypeFloatSeparator { get; set; }
        short TypeFloatSepChar { get; set; }
        RalraNoADO.TypeHAlignConstants TypeHAlign { get; set; }
        int TypeIntegerMax { get; set; }
        int TypeIntegerMin { get; set; }
        int TypeIntegerSpinInc { get; set; }
        bool TypeIntegerSpinWrap { get; set; }
        int TypeOwnerDrawStyle { get; set; }
        string TypePicDefaultText { get; set; }
        string TypePicMask { get; set; }
        bool TypePictCenter { get; set; }
        bool TypePictMaintainScale { get; set; }
        stdole.StdPicture TypePictPicture { get; set; }
        bool TypePictStretch { get; set; }
        bool TypeSpin { get; set; }
        RalraNoADO.TypeTextAlignVertConstants TypeTextAlignVert { get; set; }
        bool TypeTextPrefix { get; set; }
        bool TypeTextShadow { get; set; }
        bool TypeTextShadowIn { get; set; }
        bool ExportToExcelEx(string fileName, string sheetName, string logFileName, RalraNoADO.ExcelSaveFlagConstants flags);
        bool ExportExcelBookEx(string fileName, string logFileName, RalraNoADO.ExcelSaveFlagConstants flags);
        bool SetEnhancedSheetTabColors(int clrNormalUpperStartColor, int clrNormalUpperEndColor, int clrNormalLowerStartColor, int clrNormalLowerEndColor, int clrHoverUpperStartColor, int clrHoverUpperEndColor, int clrHoverLowerStartColor, int clrHoverLowerEndColor, int clrTabOuterBorderColor, int clrTabInnerBorderColor, int clrButtonUpperNormalStartColor, int clrButtonUpperNormalEndColor, int clrButtonLowerNormalStartColor, int clrButtonLowerNormalEndColor, int clrButtonUpperHoverStartColor, int clrButtonUpperHoverEndColor, int clrButtonLowerHoverStartColor, int clrButtonLowerHoverEndColor, int clrButtonUpperPushedStartColor, int clrButtonUpperPushedEndColor, int clrButtonLowerPushedStartColor, int clrButtonLowerPushedEndColor, int clrArrowColor, int clrBackColorStartColor, int clrBackColorEndColor, int clrSplitBoxStartColor, int clrSplitBoxEndColor, int clrSheetTabForeColor, int clrSheetTabActiveForeColor);
        bool SetEnhancedScrollBarColors(int clrTrackColor, int clrArrowColor, int clrUpperNormalStartColor, int clrUpperNormalEndColor, int clrLowerNormalStartColor, int clrLowerNormalEndColor, int clrUpperPushedStartColor, int clrUpperPushedEndColor, int clrLowerPushedStartColor, int clrLowerPushedEndColor, int clrUpperHoverStartColor, int clrUpperHoverEndColor, int clrLowerHoverStartColor, int clrLowerHoverEndColor, int clrHoverButtonBorderColor, int clrButtonBorderColor);
        bool SetEnhancedColumnHeaderColors(int clrSelectedHoverUpperColor, int clrSelectedHoverLowerColor, int clrSelectedUpperColor, int clrSelectedLowerColor, int clrHoverUpperColor, int clrHoverLowerColor, int clrUpperColor, int clrLowerColor, int clrSelectedBorderColor, int clrBorderColor);
        bool SetEnhancedRowHeaderColors(int clrSelectedHoverUpperColor, int clrSelectedHoverLowerColor, int clrSelectedUpperColor, int clrSelectedLowerColor, int clrHoverUpperColor, int clrHoverLowerColor, int clrUpperColor, int clrLowerColor, int clrSelectedBorderColor, int clrBorderColor);
        bool SetEnhancedCornerColors(int backColor, int hoverBackColor, int triangleColor, int triangleHoverColor, int triangleBorderColor, int triangleHoverBorderColor);
        bool IsVerticalScrollBarVisible();
        bool IsHorizontalScrollBarVisible();
        bool ExportToHTMLEx(string fileName, bool appendFlag, string logFile, string titleStr, string cssFile, string tableClass, string tRClass, string tDClass, string tHClass);
        bool ExportRangeToHTMLEx(int col, int row, int col2, int row2, string fileName, bool appendFlag, string logFile, string titleStr, string cssFile, string tableClass, string tRClass, string tDClass, string tHClass);
        object SaveToBuffer();
        bool LoadFromBuffer(ref object buff);
        object SaveBlockToBuffer(int col, int row, int col2, int row2, bool fSaveColInfo, bool fSaveRowInfo);
        bool LoadBlockFromBuffer(int col, int row, int col2, int row2, ref object buff);
        bool AddCustomCellType(string name, bool editable, bool canOverflow, bool canBeOverflown, bool useRendererControl);
        bool RemoveCustomCellType(string name);
        bool EnumCustomCellType(string prevName, ref string name);
        bool GetCustomCellType(string name, ref bool editable, ref bool canOverflow, ref bool canBeOverflown, ref bool useRendererControl);
        object GetCustomEditor(string name, int style);
        object GetCustomRenderer(string name, int style);
        bool PaintControl(object ctrl, int hDC, int left, int top, int right, int bottom, bool clientOnly);
        int GetFontHandle(stdole.StdFont font);
        bool OpenExcel2007File(string fileName, string password, short sheet, short excelSheet, string logFileName);
        bool SaveExcel2007File(string fileName, string password, RalraNoADO.SaveExcel2007FileFlagConstants flags, string logFileName);
        RalraNoADO.IsExcel2007FileConstants IsExcel2007File(string fileName);
        void Refresh();
        void AboutBox();
        void RemoveCellSpan(int lCol, int lRow);
        int GetColFromID(string colID);
        void CopyColRange(int lCol, int lCol2, int lColDest);
        void CopyRowRange(int lRow, int lRow2, int lRowDest);
        void MoveColRange(int lCol, int lCol2, int lColDest);
        void MoveRowRange(int lRow, int lRow2, int lRowDest);
        void SwapColRange(int lCol, int lCol2, int lColDest);
        void SwapRowRange(int lRow, int lRow2, int lRowDest);
        int SearchCol(int lCol, int lRowStart, int lRowEnd, string text, RalraNoADO.SearchFlagsConstants searchFlags);
        int SearchRow(int lRow, int lColStart, int lColEnd, string text, RalraNoADO.SearchFlagsConstants searchFlags);
        bool get_EventEnabled(short eventID);
        void set_EventEnabled(short eventID, bool param0);
        bool ExportRangeToTextFileU(int col, int row, int col2, int row2, string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.ExportRangeToTextFileConstants flags, string logFile);
        bool ExportToTextFileU(string fileName, string cellDelim, string colDelim, string rowDelim, RalraNoADO.ExportToTextFileConstants flags, string logFile);
        bool SaveTabFileU(string fileName);
        bool ScrollBarShowMax { get; set; }
        int SelBlockCol { get; set; }
        int SelBlockCol2 { get; set; }
        int SelBlockRow { get; set; }
        int SelBlockRow2 { get; set; }
        RalraNoADO.SelectBlockOptionsConstants SelectBlockOptions { get; set; }
        int SelLength { get; set; }
        int SelModeIndex { get; set; }
        int SelModeSelCount { get; set; }
        bool SelModeSelected { get; set; }
        int SelStart { get; set; }
        string SelText { get; set; }
        uint ShadowColor { get; set; }
        uint ShadowDark { get; set; }
        uint ShadowText { get; set; }
        RalraNoADO.SortByConstants SortBy { get; set; }
        int StartingColNumber { get; set; }
        int StartingRowNumber { get; set; }
        int TopRow { get; set; }
        RalraNoADO.TypeButtonAlignConstants TypeButtonAlign { get; set; }
        uint TypeButtonBorderColor { get; set; }
        uint TypeButtonColor { get; set; }
        uint TypeButtonDarkColor { get; set; }
        uint TypeButtonLightColor { get; set; }
        stdole.StdPicture TypeButtonPicture { get; set; }
        stdole.StdPicture TypeButtonPictureDown { get; set; }
        short TypeButtonShadowSize { get; set; }
        string TypeButtonText { get; set; }
        uint TypeButtonTextColor { get; set; }
        RalraNoADO.TypeButtonTypeConstants TypeButtonType { get; set; }
        bool TypeCheckCenter { get; set; }
        string TypeCheckText { get; set; }
        RalraNoADO.TypeCheckTextAlignConstants TypeCheckTextAlign { get; set; }
        short TypeComboBoxCount { get; set; }
        short TypeComboBoxCurSel { get; set; }
        bool TypeComboBoxEditable { get; set; }
        RalraNoADO.TypeLeadingZeroConstants TypeCurrencyLeadingZero { get; set; }
        short TypeCurrencyDecPlaces { get; set; }
        RalraNoADO.TypeCurrencyNegStyleConstants TypeCurrencyNegStyle { get; set; }
        RalraNoADO.TypeCurrencyPosStyleConstants TypeCurrencyPosStyle { get; set; }
        bool TypeCurrencyShowSep { get; set; }
        bool TypeCurrencyShowSymbol { get; set; }
        double TypeNumberMin { get; set; }
        double TypeNumberMax { get; set; }
        string TypeNumberDecimal { get; set; }
        string TypeNumberSeparator { get; set; }
        RalraNoADO.TypeLeadingZeroConstants TypeNumberLeadingZero { get; set; }
        short TypeNumberDecPlaces { get; set; }
        RalraNoADO.TypeNumberNegStyleConstants TypeNumberNegStyle { get; set; }
        bool TypeNumberShowSep { get; set; }
        double TypePercentMin { get; set; }
        double TypePercentMax { get; set; }
        string TypePercentDecimal { get; set; }
        short TypePercentDecPlaces { get; set; }
        RalraNoADO.TypePercentNegStyleConstants TypePercentNegStyle { get; set; }
        RalraNoADO.TypeTextOrientConstants TypeTextOrient { get; set; }
        string CellTag { get; set; }
        bool AllowEditOverflow { get; set; }
        RalraNoADO.HeaderDisplayConstants ColHeadersAutoText { get; set; }
        bool ColHeadersShow { get; set; }
        RalraNoADO.HeaderDisplayConstants RowHeadersAutoText { get; set; }
        bool RowHeadersShow { get; set; }
        RalraNoADO.TypeLeadingZeroConstants TypePercentLeadingZero { get; set; }
        short SheetCount { get; set; }
        short ActiveSheet { get; set; }
        short TabStripLeftSheet { get; set; }
        stdole.StdFont TabStripFont { get; set; }
        string SheetName { get; set; }
        RalraNoADO.TabStripPolicyConstants TabStripPolicy { get; set; }
        double TabStripRatio { get; set; }
        double PrintZoomFactor { get; set; }
        short ScrollBarWidth { get; set; }
        short ScrollBarHeight { get; set; }
        void set_MaxTextColWidth(int lCol, double param0);
        double get_MaxTextRowHeight(int lRow);
        void set_MaxTextRowHeight(int lRow, double param0);
        double get_RowHeight(int lRow);
        void set_RowHeight(int lRow, double param0);
        int get_SortKey(short nIndex);
        void set_SortKey(short nIndex, int param0);
        RalraNoADO.SortKeyOrderConstants get_SortKeyOrder(short nIndex);
        void set_SortKeyOrder(short nIndex, RalraNoADO.SortKeyOrderConstants param0);
        stdole.StdPicture get_TypeCheckPicture(short index);
        void set_TypeCheckPicture(short index, stdole.StdPicture param0);
        bool AddCustomFunction(string functionName, short parameterCnt);
        bool AddCustomFunctionExt(string functionName, short minParamCnt, short maxParamCnt, RalraNoADO.CustomFunctionFlagsConstants flags);
        void CFGetCellParam(short param, ref int col, ref int row);
        double CFGetDoubleParam(short param);
        double CFGetDoubleParamExt(short param, ref double paramValue);
        int CFGetLongParam(short param);
        bool CFGetParamInfo(short param, ref RalraNoADO.ValueTypeConstants type, ref RalraNoADO.ValueStatusConstants status);
        void CFGetRangeParam(short param, ref int col, ref int row, ref int col2, ref int row2);
        string CFGetStringParam(short param);
        void CFSetResult(object var);
        string ColNumberToLetter(int headerNumber);
        void ColWidthToTwips(float width, ref int twips);
        void GetBottomRightCell(ref int col, ref int row);
        bool GetCellDirtyFlag(int col, int row);
        MSDATASRC.DataSource DataSource { set; }
    }
}
