/*
 * Holds sheet-level properties: three optional child elements (tabColor, outlinePr, pageSetUpPr)
 * and a set of attributes. The constructor gives each bool attribute the value its DefaultValue
 * names, so only changed flags are written and missing ones read back as defaults. The two string
 * attributes, codeName and syncRef, have no default: they are written only when non-null.
 * CT_Worksheet and CT_Dialogsheet both use this type for their sheetPr element.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable, DesignerCategory("code"), CLSCompliant(false), DebuggerStepThrough, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_SheetPr
    {
        /// <summary>
        /// Child element references that start null; the serializer leaves out each one that is
        /// still null.
        /// </summary>
        private CT_Color tabColorField;
        private CT_OutlinePr outlinePrField;
        /// <summary>
        /// Points to the CT_PageSetUpPr type shown above, so its autoPageBreaks and fitToPage
        /// defaults apply when this element is present.
        /// </summary>
        private CT_PageSetUpPr pageSetUpPrField;
        private bool syncHorizontalField;
        private bool syncVerticalField;
        private string syncRefField;
        private bool transitionEvaluationField;
        private bool transitionEntryField;
        private bool publishedField;
        private string codeNameField;
        private bool filterModeField;
        private bool enableFormatConditionsCalculationField;

        /// <summary>
        /// Sets only the bool fields, so the strings and the three child elements start null. The
        /// published and enableFormatConditionsCalculation flags start true, and every other flag
        /// starts false.
        /// </summary>
        public CT_SheetPr()
        {
            this.syncHorizontalField = false;
            this.syncVerticalField = false;
            this.transitionEvaluationField = false;
            this.transitionEntryField = false;
            this.publishedField = true;
            this.filterModeField = false;
            this.enableFormatConditionsCalculationField = true;
        }

        /// <summary>
        /// No DefaultValue: any non-null string is written, and null omits the attribute.
        /// </summary>
        [XmlAttribute]
        public string codeName
        {
            get
            {
                return this.codeNameField;
            }
            set
            {
                this.codeNameField = value;
            }
        }

        /// <summary>
        /// Written only when it is set to false, since true is its declared default.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool enableFormatConditionsCalculation
        {
            get
            {
                return this.enableFormatConditionsCalculationField;
            }
            set
            {
                this.enableFormatConditionsCalculationField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool filterMode
        {
            get
            {
                return this.filterModeField;
            }
            set
            {
                this.filterModeField = value;
            }
        }

        /// <summary>
        /// Holds an outlinePr child element whose own constructor supplies its defaults once an
        /// instance is created.
        /// </summary>
        public CT_OutlinePr outlinePr
        {
            get
            {
                return this.outlinePrField;
            }
            set
            {
                this.outlinePrField = value;
            }
        }

        public CT_PageSetUpPr pageSetUpPr
        {
            get
            {
                return this.pageSetUpPrField;
            }
            set
            {
                this.pageSetUpPrField = value;
            }
        }

        /// <summary>
        /// Written only when it is false, because true is the default the constructor also assigns.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool published
        {
            get
            {
                return this.publishedField;
            }
            set
            {
                this.publishedField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool syncHorizontal
        {
            get
            {
                return this.syncHorizontalField;
            }
            set
            {
                this.syncHorizontalField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool syncVertical
        {
            get
            {
                return this.syncVerticalField;
            }
            set
            {
                this.syncVerticalField = value;
            }
        }

        /// <summary>
        /// Free-form string that is not checked here; null leaves it out.
        /// </summary>
        [XmlAttribute]
        public string syncRef
        {
            get
            {
                return this.syncRefField;
            }
            set
            {
                this.syncRefField = value;
            }
        }

        /// <summary>
        /// Color element that stays null, and is omitted, until assigned.
        /// </summary>
        public CT_Color tabColor
        {
            get
            {
                return this.tabColorField;
            }
            set
            {
                this.tabColorField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool transitionEntry
        {
            get
            {
                return this.transitionEntryField;
            }
            set
            {
                this.transitionEntryField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool transitionEvaluation
        {
            get
            {
                return this.transitionEvaluationField;
            }
            set
            {
                this.transitionEvaluationField = value;
            }
        }
    }
}
