/*
 * Holds the four outline setting flags of a sheet as XML attributes. The constructor sets each
 * flag to the value its DefaultValue attribute names. As a result, an unchanged instance writes no
 * attributes, and reading XML that lacks an attribute keeps that default.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable, CLSCompliant(false), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_OutlinePr
    {
        private bool applyStylesField;
        private bool summaryBelowField;
        private bool summaryRightField;
        private bool showOutlineSymbolsField;

        /// <summary>
        /// XmlSerializer does not apply DefaultValue when reading, so these assignments are what
        /// supply values for missing attributes. For example, reading an element with only
        /// summaryRight set to false leaves applyStyles false, summaryBelow true and
        /// showOutlineSymbols true.
        /// </summary>
        public CT_OutlinePr()
        {
            this.applyStylesField = false;
            this.summaryBelowField = true;
            this.summaryRightField = true;
            this.showOutlineSymbolsField = true;
        }

        [DefaultValue(false), XmlAttribute]
        public bool applyStyles
        {
            get
            {
                return this.applyStylesField;
            }
            set
            {
                this.applyStylesField = value;
            }
        }

        /// <summary>
        /// Only a false value is written, because the serializer leaves out the attribute when the
        /// value equals true.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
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
        public bool summaryBelow
        {
            get
            {
                return this.summaryBelowField;
            }
            set
            {
                this.summaryBelowField = value;
            }
        }

        [DefaultValue(true), XmlAttribute]
        public bool summaryRight
        {
            get
            {
                return this.summaryRightField;
            }
            set
            {
                this.summaryRightField = value;
            }
        }
    }
}
