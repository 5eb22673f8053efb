/*
 * Maps a SpreadsheetML dialogsheet part to and from objects through XmlSerializer, using
 * dialogsheet as the root element in the main SpreadsheetML namespace. Each public property is a
 * child element named after the property; there is no constructor, so all parts start null and
 * null parts are left out. Unlike CT_Chartsheet, it holds the worksheet-style CT_SheetPr,
 * CT_SheetViews, CT_SheetFormatPr, CT_PageSetup and CT_PrintOptions, and it has an oleObjects
 * list. Edits to those shared types change dialogsheet output as well as worksheet output.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Same serializer attribute set as the other sheet roots. The attributes are only reordered,
    /// which has no effect on behavior.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), XmlRoot("dialogsheet", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false), DebuggerStepThrough, CLSCompliant(false)]
    public class CT_Dialogsheet
    {
        private CT_SheetPr sheetPrField;
        private CT_SheetViews sheetViewsField;
        private CT_SheetFormatPr sheetFormatPrField;
        private CT_SheetProtection sheetProtectionField;
        /// <summary>
        /// Null omits the customSheetViews wrapper entirely, while an empty array writes it with no
        /// children.
        /// </summary>
        private CT_CustomSheetView[] customSheetViewsField;
        private CT_PrintOptions printOptionsField;
        private CT_PageMargins pageMarginsField;
        private CT_PageSetup pageSetupField;
        private CT_HeaderFooter headerFooterField;
        private CT_Drawing drawingField;
        private CT_LegacyDrawing legacyDrawingField;
        /// <summary>
        /// Same type as legacyDrawingField; the property name alone decides which element receives
        /// which value.
        /// </summary>
        private CT_LegacyDrawing legacyDrawingHFField;
        /// <summary>
        /// Arrays keep their length as set; nothing here grows or trims them, so callers build the
        /// whole array before assigning it.
        /// </summary>
        private CT_OleObject[] oleObjectsField;
        private CT_ExtensionList extLstField;

        /// <summary>
        /// Written as a customSheetViews wrapper with one customSheetView child per entry. Moving
        /// this property changes where that wrapper appears, because the serializer follows
        /// property order.
        /// </summary>
        [XmlArrayItem("customSheetView", IsNullable=false)]
        public CT_CustomSheetView[] customSheetViews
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
        /// Written as an oleObjects wrapper containing oleObject elements. A null array writes
        /// nothing, and an empty array writes an empty wrapper.
        /// </summary>
        [XmlArrayItem("oleObject", IsNullable=false)]
        public CT_OleObject[] oleObjects
        {
            get
            {
                return this.oleObjectsField;
            }
            set
            {
                this.oleObjectsField = value;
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

        public CT_PageSetup pageSetup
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

        public CT_PrintOptions printOptions
        {
            get
            {
                return this.printOptionsField;
            }
            set
            {
                this.printOptionsField = value;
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

        /// <summary>
        /// Carries the sheet formatting settings, a part that the chartsheet class has no slot for.
        /// </summary>
        public CT_SheetFormatPr sheetFormatPr
        {
            get
            {
                return this.sheetFormatPrField;
            }
            set
            {
                this.sheetFormatPrField = value;
            }
        }

        public CT_SheetProtection sheetProtection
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

        public CT_SheetViews sheetViews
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

        /// <summary>
        /// Uses the same CT_SheetPr type as CT_Worksheet, so the constructor defaults shown in
        /// CT_SheetPr also apply to a dialogsheet's sheetPr.
        /// </summary>
        public CT_SheetPr sheetPr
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
