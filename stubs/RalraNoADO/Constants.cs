// Stand-in for the Spread ActiveX control's COM interop assembly (the RalraNoADO type library, imported by tlbimp).
// It declares only what the AxralraNo wrapper (003_AxInteropRalraNoADO) uses.
namespace RalraNoADO
{
    /// <summary>
    /// Each enum here has no members, unlike the enums tlbimp imports from the control's type
    /// library, which list its named constants; here a value comes only from a cast or from
    /// default, which is 0.
    /// </summary>
    public enum BeforeEditModeActionConstants { }
    public enum BeforeUserSortDefaultActionConstants { }
    public enum BeforeUserSortStateConstants { }
    public enum CellBorderIndexConstants { }
    public enum CellBorderStyleConstants { }
    public enum CellNoteIndicatorConstants { }
    public enum ClipboardOptionsConstants { }
    public enum CustomFunctionFlagsConstants { }
    public enum ExcelSaveFlagConstants { }
    public enum ExportRangeToTextFileConstants { }
    public enum ExportToTextFileConstants { }
    public enum ExportToXMLConstants { }
    public enum GetCellSpanConstants { }
    public enum HeaderDisplayConstants { }
    public enum IsExcel2007FileConstants { }
    public enum LoadTextFileConstants { }
    public enum MergeConstants { }
    public enum OLEDropModeConstants { }
    public enum OperationModeConstants { }
    public enum PictureTypeConstants { }
    public enum PositionConstants { }
    public enum PrintPageOrderConstants { }
    public enum PrintTypeConstants { }
    public enum SaveExcel2007FileFlagConstants { }
    public enum ScrollBarTrackConstants { }
    public enum ScrollBarsConstants { }
    public enum SearchFlagsConstants { }
    public enum SelectBlockOptionsConstants { }
    public enum ShowScrollTipsConstants { }
    public enum SortByConstants { }
    public enum SortKeyOrderConstants { }
    public enum TabStripPolicyConstants { }
    public enum TextTipFetchMultilineConstants { }
    public enum TypeButtonAlignConstants { }
    public enum TypeButtonTypeConstants { }
    public enum TypeCheckTextAlignConstants { }
    public enum TypeComboAutoSearchConstants { }
    public enum TypeCurrencyNegStyleConstants { }
    public enum TypeCurrencyPosStyleConstants { }
    public enum TypeDateFormatConstants { }
    public enum TypeEditCharCaseConstants { }
    public enum TypeEditCharSetConstants { }
    public enum TypeHAlignConstants { }
    public enum TypeLeadingZeroConstants { }
    public enum TypeNumberNegStyleConstants { }
    public enum TypePercentNegStyleConstants { }
    public enum TypeTextAlignVertConstants { }
    public enum TypeTextOrientConstants { }
    public enum TypeVAlignConstants { }
    public enum UserColActionConstants { }
    public enum ValueStatusConstants { }
    public enum ValueTypeConstants { }
}
