/*
 * Root object for a SpreadsheetML worksheet part. XmlSerializer reads and writes it as a worksheet
 * element in the main namespace, with every public property mapped to a child element or a wrapped
 * list. List-valued parts follow one of two mappings. XmlArrayItem properties get a wrapper
 * element named after the property, with item elements inside, and an empty array still writes the
 * wrapper. The one XmlElement property, conditionalFormatting, is written as repeated elements
 * with no wrapper. The sheet's cells are held in memory as the sheetData array of CT_Row. A group
 * of internal fields carries extra state beside the XML content: the serializer neither writes nor
 * reads it, and binary serialization skips it.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// The XmlRoot name and namespace set the root element for a whole worksheet part, as with
    /// CT_Chartsheet and CT_Dialogsheet.
    /// </summary>
    [Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), XmlRoot("worksheet", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false), CLSCompliant(false)]
    public class CT_Worksheet
    {
        private CT_SheetPr sheetPrField;
        /// <summary>
        /// Child element that holds the dimension ref string, through the CT_SheetDimension type
        /// shown above.
        /// </summary>
        private CT_SheetDimension dimensionField;
        private CT_SheetViews sheetViewsField;
        private CT_SheetFormatPr sheetFormatPrField;
        /// <summary>
        /// Column definitions, written inside a cols wrapper element.
        /// </summary>
        private CT_Col[] colsField;
        /// <summary>
        /// All rows of the sheet held as a single array; the serializer writes them inside a
        /// sheetData wrapper element.
        /// </summary>
        private CT_Row[] sheetDataField;
        private CT_SheetCalcPr sheetCalcPrField;
        private CT_SheetProtection sheetProtectionField;
        private CT_ProtectedRange[] protectedRangesField;
        private CT_Scenarios scenariosField;
        private CT_AutoFilter autoFilterField;
        private CT_SortState sortStateField;
        private CT_DataConsolidate dataConsolidateField;
        private CT_CustomSheetView[] customSheetViewsField;
        private CT_MergeCells mergeCellsField;
        private CT_PhoneticPr phoneticPrField;
        /// <summary>
        /// Not wrapped: each entry is a sibling conditionalFormatting element.
        /// </summary>
        private CT_ConditionalFormatting[] conditionalFormattingField;
        private CT_DataValidations dataValidationsField;
        private CT_Hyperlink[] hyperlinksField;
        private CT_PrintOptions printOptionsField;
        private CT_PageMargins pageMarginsField;
        private CT_PageSetup pageSetupField;
        private CT_HeaderFooter headerFooterField;
        /// <summary>
        /// Row and column breaks share CT_PageBreak; only the property name decides which element
        /// is rowBreaks and which is colBreaks.
        /// </summary>
        private CT_PageBreak rowBreaksField;
        private CT_PageBreak colBreaksField;
        private CT_CustomProperty[] customPropertiesField;
        private CT_CellWatch[] cellWatchesField;
        private CT_IgnoredErrors ignoredErrorsField;
        private CT_CellSmartTags[] smartTagsField;
        private CT_Drawing drawingField;
        private CT_LegacyDrawing legacyDrawingField;
        private CT_LegacyDrawing legacyDrawingHFField;
        private CT_SheetBackgroundPicture pictureField;
        private CT_OleObject[] oleObjectsField;
        private CT_Control[] controlsField;
        private CT_WebPublishItems webPublishItemsField;
        private CT_TableParts tablePartsField;
        private CT_ExtensionList extLstField;
        /// <summary>
        /// sparklineGroups is declared as an ordinary property, so it is serialized as a direct
        /// child of worksheet like the others.
        /// </summary>
        private CT_SparklineGroups sparklineGroupsField;
        /// <summary>
        /// Internal fields are not public, so XmlSerializer skips them anyway; XmlIgnore states
        /// this explicitly. NonSerialized keeps them out of binary serialization of the
        /// Serializable class. After deserialization they hold null or zero until other code sets
        /// them.
        /// </summary>
        [NonSerialized, XmlIgnore]
        internal Dictionary<int, int> sharedFormulaRef;
        [NonSerialized, XmlIgnore]
        internal IExportExcelSheetInfo sheetInfo;
        [NonSerialized, XmlIgnore]
        internal IExcelWrite excelWrite;
        [NonSerialized, XmlIgnore]
        internal Hashtable sheetPart;
        [NonSerialized, XmlIgnore]
        internal ExcelSaveFlags saveFlags;
        /// <summary>
        /// Plain int that starts at 0 and is carried on the object across export steps without
        /// being written out.
        /// </summary>
        [NonSerialized, XmlIgnore]
        internal int sheetDataStreamPosition;

        /// <summary>
        /// The wrapper element is named smartTags after the property, and each entry is written as
        /// cellSmartTags.
        /// </summary>
        [XmlArrayItem("cellSmartTags", IsNullable=false)]
        public CT_CellSmartTags[] smartTags
        {
            get
            {
                return this.smartTagsField;
            }
            set
            {
                this.smartTagsField = value;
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
        /// XmlElement with no wrapper, in contrast to the XmlArrayItem lists around it. A null or
        /// empty array writes no conditionalFormatting elements.
        /// </summary>
        [XmlElement("conditionalFormatting")]
        public CT_ConditionalFormatting[] conditionalFormatting
        {
            get
            {
                return this.conditionalFormattingField;
            }
            set
            {
                this.conditionalFormattingField = value;
            }
        }

        /// <summary>
        /// Written as a controls wrapper with control items; a null array omits the wrapper
        /// entirely.
        /// </summary>
        [XmlArrayItem("control", IsNullable=false)]
        public CT_Control[] controls
        {
            get
            {
                return this.controlsField;
            }
            set
            {
                this.controlsField = value;
            }
        }

        [XmlArrayItem("cellWatch", IsNullable=false)]
        public CT_CellWatch[] cellWatches
        {
            get
            {
                return this.cellWatchesField;
            }
            set
            {
                this.cellWatchesField = value;
            }
        }

        /// <summary>
        /// The item element name is customPr, not customProperty, although the wrapper is
        /// customProperties.
        /// </summary>
        [XmlArrayItem("customPr", IsNullable=false)]
        public CT_CustomProperty[] customProperties
        {
            get
            {
                return this.customPropertiesField;
            }
            set
            {
                this.customPropertiesField = value;
            }
        }

        /// <summary>
        /// Gives the item type explicitly as CT_Col, which is the same as the array's element type,
        /// so each entry is written as a col element.
        /// </summary>
        [XmlArrayItem("col", typeof(CT_Col), IsNullable=false)]
        public CT_Col[] cols
        {
            get
            {
                return this.colsField;
            }
            set
            {
                this.colsField = value;
            }
        }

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

        public CT_DataConsolidate dataConsolidate
        {
            get
            {
                return this.dataConsolidateField;
            }
            set
            {
                this.dataConsolidateField = value;
            }
        }

        public CT_DataValidations dataValidations
        {
            get
            {
                return this.dataValidationsField;
            }
            set
            {
                this.dataValidationsField = value;
            }
        }

        /// <summary>
        /// Written as a hyperlinks wrapper with one hyperlink element per entry.
        /// </summary>
        [XmlArrayItem("hyperlink", IsNullable=false)]
        public CT_Hyperlink[] hyperlinks
        {
            get
            {
                return this.hyperlinksField;
            }
            set
            {
                this.hyperlinksField = value;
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

        public CT_IgnoredErrors ignoredErrors
        {
            get
            {
                return this.ignoredErrorsField;
            }
            set
            {
                this.ignoredErrorsField = value;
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

        /// <summary>
        /// Same wrapper and item mapping as in CT_Dialogsheet: oleObjects containing oleObject
        /// elements.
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

        public CT_PhoneticPr phoneticPr
        {
            get
            {
                return this.phoneticPrField;
            }
            set
            {
                this.phoneticPrField = value;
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

        /// <summary>
        /// Written as a protectedRanges wrapper with one protectedRange element per entry.
        /// </summary>
        [XmlArrayItem("protectedRange", IsNullable=false)]
        public CT_ProtectedRange[] protectedRanges
        {
            get
            {
                return this.protectedRangesField;
            }
            set
            {
                this.protectedRangesField = value;
            }
        }

        public CT_TableParts tableParts
        {
            get
            {
                return this.tablePartsField;
            }
            set
            {
                this.tablePartsField = value;
            }
        }

        /// <summary>
        /// Written as a sheetData wrapper with one row element per CT_Row. Reading builds the whole
        /// array at once, so memory use grows with the number of rows. A null array drops the
        /// wrapper, while an empty array writes an empty sheetData element.
        /// </summary>
        [XmlArrayItem("row", IsNullable=false)]
        public CT_Row[] sheetData
        {
            get
            {
                return this.sheetDataField;
            }
            set
            {
                this.sheetDataField = value;
            }
        }

        public CT_SheetCalcPr sheetCalcPr
        {
            get
            {
                return this.sheetCalcPrField;
            }
            set
            {
                this.sheetCalcPrField = value;
            }
        }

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

        public CT_SortState sortState
        {
            get
            {
                return this.sortStateField;
            }
            set
            {
                this.sortStateField = value;
            }
        }

        public CT_AutoFilter autoFilter
        {
            get
            {
                return this.autoFilterField;
            }
            set
            {
                this.autoFilterField = value;
            }
        }

        public CT_MergeCells mergeCells
        {
            get
            {
                return this.mergeCellsField;
            }
            set
            {
                this.mergeCellsField = value;
            }
        }

        public CT_Scenarios scenarios
        {
            get
            {
                return this.scenariosField;
            }
            set
            {
                this.scenariosField = value;
            }
        }

        /// <summary>
        /// Paired with rowBreaks; assigning the same CT_PageBreak object to both writes the same
        /// content twice under different element names.
        /// </summary>
        public CT_PageBreak colBreaks
        {
            get
            {
                return this.colBreaksField;
            }
            set
            {
                this.colBreaksField = value;
            }
        }

        public CT_PageBreak rowBreaks
        {
            get
            {
                return this.rowBreaksField;
            }
            set
            {
                this.rowBreaksField = value;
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

        /// <summary>
        /// The ref string is kept exactly as given, and null leaves out the dimension element.
        /// </summary>
        public CT_SheetDimension dimension
        {
            get
            {
                return this.dimensionField;
            }
            set
            {
                this.dimensionField = value;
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
        /// Element name sparklineGroups in the main namespace, taken from the type's XmlType.
        /// </summary>
        public CT_SparklineGroups sparklineGroups
        {
            get
            {
                return this.sparklineGroupsField;
            }
            set
            {
                this.sparklineGroupsField = value;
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
        /// Declared last, so by declaration order the serializer visits sheetPr after every other
        /// child element.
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
