/*
 * Reads a chartsheet's views, page margins, page setup and header/footer into an IExcelRead
 * target. The embedded drawing is read separately through ReadChartsheetDrawing, which is skipped
 * for DataOnly opens. Page margins must be read before page setup, because the header and footer
 * margins found there are passed into ExcelSetPageSetup.
 */
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using ST_Orientation = FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_Orientation;

internal class ChartsheetXmlReader
{
    /// <summary>
    /// Returns false only when the reader or chartsheet is null. isSelected is set to true if any
    /// view is tab-selected, but it is never set back to false, so the caller's initial value is
    /// kept otherwise.
    /// </summary>
    internal static bool ReadChartsheet(IExcelRead reader, CT_Chartsheet chartsheet, CT_Stylesheet styleSheet, CT_OfficeStyleSheet officeStyleSheet, short sheetIndex, PackageItem part, ref bool isSelected, ExcelOpenFlags flags)
    {
        double headerMargin;
        double footerMargin;
        if ((reader == null) || (chartsheet == null))
        {
            return false;
        }
        if (chartsheet.sheetViews != null)
        {
            CT_ChartsheetView[] sheetView = chartsheet.sheetViews.sheetView;
            int index = 0;
            while (index < sheetView.Length)
            {
                CT_ChartsheetView view = sheetView[index];
                // Null entries in the view array are skipped; each non-null view is applied in
                // order, so a later view's zoom overrides an earlier one.
                if (view != null)
                {
                    if (view.tabSelected)
                    {
                        isSelected = true;
                    }
                    ReadSheetView(reader, sheetIndex, view);
                }
                index++;
            }
        }
        ReadPageMargins(reader, chartsheet, sheetIndex, out headerMargin, out footerMargin);
        ReadPageSetup(reader, chartsheet, sheetIndex, headerMargin, footerMargin);
        ReadHeaderFooter(reader, chartsheet, sheetIndex);
        ReadPrintOptions(reader, chartsheet, sheetIndex);
        return true;
    }

    /// <summary>
    /// Returns false when the part or chartsheet is null. The drawing part is resolved through the
    /// chartsheet's relationship id, and a missing target is silently ignored.
    /// </summary>
    internal static bool ReadChartsheetDrawing(IExcelRead reader, CT_Chartsheet chartsheet, CT_OfficeStyleSheet officeStyleSheet, short sheetIndex, PackageItem part, PackagePartReader context, ExcelOpenFlags flags)
    {
        if ((part == null) || (chartsheet == null))
        {
            return false;
        }
        if (((flags & ExcelOpenFlags.DataOnly) != ExcelOpenFlags.DataOnly) && (chartsheet.drawing != null))
        {
            PackageItem drawingPart = part.GetById(chartsheet.drawing.id);
            if (drawingPart != null)
            {
                DrawingPartHelper.ReadDrawing(reader, officeStyleSheet, sheetIndex, drawingPart, context, flags);
            }
        }
        return true;
    }
    
    /// <summary>
    /// Both out values default to 0 when the chartsheet has no pageMargins. Top, bottom, left and
    /// right margins are sent directly to the reader.
    /// </summary>
    private static void ReadPageMargins(IExcelRead reader, CT_Chartsheet chartsheet, short sheetIndex, out double headerMargin, out double footerMargin)
    {
        headerMargin = 0.0;
        footerMargin = 0.0;
        if (chartsheet.pageMargins != null)
        {
            CT_PageMargins pageMargins = chartsheet.pageMargins;
            reader.ExcelSetTopMargin(sheetIndex, pageMargins.top);
            reader.ExcelSetBottomMargin(sheetIndex, pageMargins.bottom);
            reader.ExcelSetLeftMargin(sheetIndex, pageMargins.left);
            reader.ExcelSetRightMargin(sheetIndex, pageMargins.right);
            headerMargin = pageMargins.header;
            footerMargin = pageMargins.footer;
        }
    }

    /// <summary>
    /// Only paper size, first page number, orientation, printer defaults, black-and-white and
    /// useFirstPageNumber come from the XML. Scale 100, fit 1x1, zero DPI and zero copies are fixed
    /// values. The cast to IExcelXml throws InvalidCastException if the reader does not implement
    /// it.
    /// </summary>
    private static void ReadPageSetup(IExcelRead reader, CT_Chartsheet chartsheet, short sheetIndex, double headerMargin, double footerMargin)
    {
        if (chartsheet.pageSetup != null)
        {
            bool lastFlag = false;
            CT_CsPageSetup pageSetup = chartsheet.pageSetup;
            short paperSize = (short) pageSetup.paperSize;
            short scale = 100;
            short firstPageNumber = (short) pageSetup.firstPageNumber;
            short fitWidth = 1;
            short fitHeight = 1;
            bool downThenOver = true;
            bool portrait = pageSetup.orientation == ST_Orientation.portrait;
            bool noPrinterDefaults = !pageSetup.usePrinterDefaults;
            bool blackAndWhite = pageSetup.blackAndWhite;
            bool draftQuality = false;
            byte commentsMode = 0;
            bool noOrientation = false;
            bool useFirstPageNumber = pageSetup.useFirstPageNumber;
            short horizontalDpi = 0;
            short verticalDpi = 0;
            double header = headerMargin;
            double footer = footerMargin;
            short copies = 0;
            ((IExcelXml) reader).ExcelSetPageSetup(sheetIndex, paperSize, scale, firstPageNumber, fitWidth, fitHeight, downThenOver, portrait, noPrinterDefaults, blackAndWhite, draftQuality, commentsMode, noOrientation, useFirstPageNumber, horizontalDpi, verticalDpi, header, footer, copies, lastFlag);
        }
    }

    /// <summary>
    /// Only the odd-page header and footer are passed on.
    /// </summary>
    private static void ReadHeaderFooter(IExcelRead reader, CT_Chartsheet chartsheet, short sheetIndex)
    {
        if (chartsheet.headerFooter != null)
        {
            reader.ExcelSetHeader(sheetIndex, chartsheet.headerFooter.oddHeader);
            reader.ExcelSetFooter(sheetIndex, chartsheet.headerFooter.oddFooter);
        }
    }

    private static void ReadPrintOptions(IExcelRead reader, CT_Chartsheet chartsheet, short sheetIndex)
    {
    }

    /// <summary>
    /// Zoom is set only when zoomToFit is off and zoomScale is positive. The percentage becomes a
    /// factor, so 150 gives 1.5.
    /// </summary>
    private static void ReadSheetView(IExcelRead reader, short sheetIndex, CT_ChartsheetView view)
    {
        if (!view.zoomToFit)
        {
            if (view.zoomScale > 0)
            {
                reader.ExcelSetZoom(sheetIndex, ((float) view.zoomScale) / 100f);
            }
        }
    }
}
