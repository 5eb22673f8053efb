/*
 * Models a single sheet view: an optional pane, repeated selection and pivotSelection elements, an
 * extension list, and many display attributes. The constructor assigns the same value that each
 * DefaultValue names, so a view whose settings are unchanged writes only the attributes without a
 * default and whichever ones the caller changed. When an attribute is missing on read, the field
 * keeps its constructor value. CT_SheetViews collects these objects as a flat sequence of
 * sheetView elements.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [Serializable, DesignerCategory("code"), DebuggerStepThrough, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_SheetView
    {
        /// <summary>
        /// Optional child element that stays null, and is omitted, until assigned.
        /// </summary>
        private CT_Pane paneField;
        /// <summary>
        /// Arrays written as flat repeated elements; null writes nothing, and an empty array also
        /// writes nothing.
        /// </summary>
        private CT_Selection[] selectionField;
        private CT_PivotSelection[] pivotSelectionField;
        private CT_ExtensionList extLstField;
        private bool windowProtectionField;
        private bool showFormulasField;
        private bool showGridLinesField;
        private bool showRowColHeadersField;
        private bool showZerosField;
        private bool rightToLeftField;
        private bool tabSelectedField;
        private bool showRulerField;
        private bool showOutlineSymbolsField;
        private bool defaultGridColorField;
        private bool showWhiteSpaceField;
        /// <summary>
        /// ST_SheetViewType value that starts at normal to match the view property's default.
        /// </summary>
        private ST_SheetViewType viewField;
        private string topLeftCellField;
        /// <summary>
        /// Starts at 64 through the constructor, which is the value the colorId DefaultValue
        /// declares.
        /// </summary>
        private uint colorIdField;
        private uint zoomScaleField;
        private uint zoomScaleNormalField;
        private uint zoomScaleSheetLayoutViewField;
        private uint zoomScalePageLayoutViewField;
        /// <summary>
        /// No constructor assignment and no DefaultValue, so it starts at 0 and is always written.
        /// </summary>
        private uint workbookViewIdField;

        /// <summary>
        /// The assignments must stay in line with the DefaultValue attributes. If one differed, a
        /// new object would write that attribute even when untouched, and a file without it would
        /// read back a value other than the declared default.
        /// </summary>
        public CT_SheetView()
        {
            this.windowProtectionField = false;
            this.showFormulasField = false;
            this.showGridLinesField = true;
            this.showRowColHeadersField = true;
            this.showZerosField = true;
            this.rightToLeftField = false;
            this.tabSelectedField = false;
            this.showRulerField = true;
            this.showOutlineSymbolsField = true;
            this.defaultGridColorField = true;
            this.showWhiteSpaceField = true;
            this.viewField = ST_SheetViewType.normal;
            // 0x40 is 64 in decimal, the same number as the "64" in colorId's DefaultValue, so a
            // new view does not write colorId.
            this.colorIdField = 0x40;
            // 100 matches zoomScale's DefaultValue "100". A value such as 150 is written, while
            // 100 is left out.
            this.zoomScaleField = 100;
            // The three view-specific zoom values start at 0, the same as their declared defaults.
            this.zoomScaleNormalField = 0;
            this.zoomScaleSheetLayoutViewField = 0;
            this.zoomScalePageLayoutViewField = 0;
        }

        /// <summary>
        /// XmlElement without a wrapper: each entry becomes its own pivotSelection element directly
        /// under sheetView. Because it is declared before pane and selection, the serializer writes
        /// these elements ahead of them.
        /// </summary>
        [XmlElement("pivotSelection")]
        public CT_PivotSelection[] pivotSelection
        {
            get
            {
                return this.pivotSelectionField;
            }
            set
            {
                this.pivotSelectionField = value;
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

        public CT_Pane pane
        {
            get
            {
                return this.paneField;
            }
            set
            {
                this.paneField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool rightToLeft
        {
            get
            {
                return this.rightToLeftField;
            }
            set
            {
                this.rightToLeftField = value;
            }
        }

        /// <summary>
        /// Also flat: each CT_Selection is written as a selection element directly under sheetView,
        /// with no enclosing list element.
        /// </summary>
        [XmlElement("selection")]
        public CT_Selection[] selection
        {
            get
            {
                return this.selectionField;
            }
            set
            {
                this.selectionField = value;
            }
        }

        /// <summary>
        /// The default is declared as an int while the property is a uint. The constructor still
        /// sets 64, so a file without colorId reads back as 64.
        /// </summary>
        [XmlAttribute, DefaultValue(typeof(int), "64")]
        public uint colorId
        {
            get
            {
                return this.colorIdField;
            }
            set
            {
                this.colorIdField = value;
            }
        }

        [XmlAttribute, DefaultValue(true)]
        public bool defaultGridColor
        {
            get
            {
                return this.defaultGridColorField;
            }
            set
            {
                this.defaultGridColorField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool showFormulas
        {
            get
            {
                return this.showFormulasField;
            }
            set
            {
                this.showFormulasField = value;
            }
        }

        [XmlAttribute, DefaultValue(true)]
        public bool showGridLines
        {
            get
            {
                return this.showGridLinesField;
            }
            set
            {
                this.showGridLinesField = value;
            }
        }

        [DefaultValue(true), XmlAttribute]
        public bool showOutlineSymbols
        {
            get
            {
                return this.showOutlineSymbolsField;
            }
            set
            {
                this.showOutlineSymbolsField = value;
            }
        }

        [DefaultValue(true), XmlAttribute]
        public bool showRowColHeaders
        {
            get
            {
                return this.showRowColHeadersField;
            }
            set
            {
                this.showRowColHeadersField = value;
            }
        }

        [DefaultValue(true), XmlAttribute]
        public bool showRuler
        {
            get
            {
                return this.showRulerField;
            }
            set
            {
                this.showRulerField = value;
            }
        }

        [XmlAttribute, DefaultValue(true)]
        public bool showWhiteSpace
        {
            get
            {
                return this.showWhiteSpaceField;
            }
            set
            {
                this.showWhiteSpaceField = value;
            }
        }

        [DefaultValue(true), XmlAttribute]
        public bool showZeros
        {
            get
            {
                return this.showZerosField;
            }
            set
            {
                this.showZerosField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool tabSelected
        {
            get
            {
                return this.tabSelectedField;
            }
            set
            {
                this.tabSelectedField = value;
            }
        }

        /// <summary>
        /// No default: null omits it, and a non-null string is written exactly as given.
        /// </summary>
        [XmlAttribute]
        public string topLeftCell
        {
            get
            {
                return this.topLeftCellField;
            }
            set
            {
                this.topLeftCellField = value;
            }
        }

        /// <summary>
        /// Enum default normal: only the other view types are written.
        /// </summary>
        [XmlAttribute, DefaultValue(ST_SheetViewType.normal)]
        public ST_SheetViewType view
        {
            get
            {
                return this.viewField;
            }
            set
            {
                this.viewField = value;
            }
        }

        /// <summary>
        /// The default is 0, so this attribute is written only once a caller assigns a non-zero
        /// scale.
        /// </summary>
        [DefaultValue(typeof(int), "0"), XmlAttribute]
        public uint zoomScaleNormal
        {
            get
            {
                return this.zoomScaleNormalField;
            }
            set
            {
                this.zoomScaleNormalField = value;
            }
        }

        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint zoomScalePageLayoutView
        {
            get
            {
                return this.zoomScalePageLayoutViewField;
            }
            set
            {
                this.zoomScalePageLayoutViewField = value;
            }
        }

        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint zoomScaleSheetLayoutView
        {
            get
            {
                return this.zoomScaleSheetLayoutViewField;
            }
            set
            {
                this.zoomScaleSheetLayoutViewField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool windowProtection
        {
            get
            {
                return this.windowProtectionField;
            }
            set
            {
                this.windowProtectionField = value;
            }
        }

        /// <summary>
        /// As a uint attribute with no DefaultValue, it is written on every serialization, so a
        /// value of 0 appears in the output as well.
        /// </summary>
        [XmlAttribute]
        public uint workbookViewId
        {
            get
            {
                return this.workbookViewIdField;
            }
            set
            {
                this.workbookViewIdField = value;
            }
        }

        /// <summary>
        /// For example, setting zoomScale to 75 writes zoomScale="75", while resetting it to 100
        /// drops the attribute again.
        /// </summary>
        [DefaultValue(typeof(int), "100"), XmlAttribute]
        public uint zoomScale
        {
            get
            {
                return this.zoomScaleField;
            }
            set
            {
                this.zoomScaleField = value;
            }
        }
    }
}
