/*
 * Maps a SpreadsheetML chartsheet part to and from objects through XmlSerializer. As a document
 * root the class reads and writes an element named chartsheet in the main SpreadsheetML namespace,
 * and each public property becomes a child element named after that property. There is no
 * constructor, so every part starts null, and the serializer leaves out any part that is null.
 * CT_PageMargins, CT_HeaderFooter, CT_Drawing, CT_LegacyDrawing and CT_ExtensionList are the same
 * types used by CT_Dialogsheet and CT_Worksheet below, so a change to one of them affects all
 * three sheet kinds.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlRoot is what lets an instance be serialized as a whole part. CLSCompliant(false) is
    /// declared here as on every class in this namespace. DebuggerStepThrough makes the debugger
    /// step over these plain accessors.
    /// </summary>
    [Serializable, DebuggerStepThrough, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), XmlRoot("chartsheet", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false), DesignerCategory("code")]
    public class CT_Chartsheet
    {
        private CT_ChartsheetPr sheetPrField;
        /// <summary>
        /// Uses CT_ChartsheetViews rather than the CT_SheetViews that worksheets and dialogsheets
        /// use.
        /// </summary>
        private CT_ChartsheetViews sheetViewsField;
        private CT_ChartsheetProtection sheetProtectionField;
        /// <summary>
        /// Null leaves the customSheetViews wrapper out of the output, while an empty array still
        /// writes an empty wrapper element.
        /// </summary>
        private CT_CustomChartsheetView[] customSheetViewsField;
        private CT_PageMargins pageMarginsField;
        /// <summary>
        /// CT_CsPageSetup here, where the other sheet kinds use CT_PageSetup.
        /// </summary>
        private CT_CsPageSetup pageSetupField;
        private CT_HeaderFooter headerFooterField;
        private CT_Drawing drawingField;
        private CT_LegacyDrawing legacyDrawingField;
        /// <summary>
        /// Shares its type with legacyDrawingField, so only the property name tells the two
        /// elements apart; swapping them moves the data to the other element.
        /// </summary>
        private CT_LegacyDrawing legacyDrawingHFField;
        private CT_SheetBackgroundPicture pictureField;
        private CT_WebPublishItems webPublishItemsField;
        private CT_ExtensionList extLstField;

        /// <summary>
        /// XmlSerializer writes child elements in the order it reflects these properties, which in
        /// practice is their declaration order and not the field order above. Moving a property can
        /// therefore move its element in the written XML.
        /// </summary>
        public CT_Drawing drawing
        {
            get
            {
                return this.drawingField;
            }
            set
            {
                this.drawingField = value;
            }
        }

        public CT_LegacyDrawing legacyDrawing
        {
            get
            {
                return this.legacyDrawingField;
            }
            set
            {
                this.legacyDrawingField = value;
            }
        }

        public CT_LegacyDrawing legacyDrawingHF
        {
            get
            {
                return this.legacyDrawingHFField;
            }
            set
            {
                this.legacyDrawingHFField = value;
            }
        }

        /// <summary>
        /// Serialized as a customSheetViews wrapper holding one customSheetView element per array
        /// entry. IsNullable=false means entries are not written with xsi:nil.
        /// </summary>
        [XmlArrayItem("customSheetView", IsNullable=false)]
        public CT_CustomChartsheetView[] customSheetViews
        {
            get
            {
                return this.customSheetViewsField;
            }
            set
            {
                this.customSheetViewsField = value;
            }
        }

        public CT_HeaderFooter headerFooter
        {
            get
            {
                return this.headerFooterField;
            }
            set
            {
                this.headerFooterField = value;
            }
        }

        public CT_PageMargins pageMargins
        {
            get
            {
                return this.pageMarginsField;
            }
            set
            {
                this.pageMarginsField = value;
            }
        }

        public CT_CsPageSetup pageSetup
        {
            get
            {
                return this.pageSetupField;
            }
            set
            {
                this.pageSetupField = value;
            }
        }

        public CT_SheetBackgroundPicture picture
        {
            get
            {
                return this.pictureField;
            }
            set
            {
                this.pictureField = value;
            }
        }

        public CT_ChartsheetProtection sheetProtection
        {
            get
            {
                return this.sheetProtectionField;
            }
            set
            {
                this.sheetProtectionField = value;
            }
        }

        public CT_ChartsheetViews sheetViews
        {
            get
            {
                return this.sheetViewsField;
            }
            set
            {
                this.sheetViewsField = value;
            }
        }

        public CT_ExtensionList extLst
        {
            get
            {
                return this.extLstField;
            }
            set
            {
                this.extLstField = value;
            }
        }

        public CT_WebPublishItems webPublishItems
        {
            get
            {
                return this.webPublishItemsField;
            }
            set
            {
                this.webPublishItemsField = value;
            }
        }

        /// <summary>
        /// sheetPr is declared last, so by declaration order it is the last child element the
        /// serializer visits.
        /// </summary>
        public CT_ChartsheetPr sheetPr
        {
            get
            {
                return this.sheetPrField;
            }
            set
            {
                this.sheetPrField = value;
            }
        }
    }
}
