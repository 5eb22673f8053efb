/*
 * Holds two page setup flags as XML attributes. The constructor sets the same defaults that
 * DefaultValue declares, so an unchanged instance writes an empty element.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, DesignerCategory("code")]
    public class CT_PageSetUpPr
    {
        private bool autoPageBreaksField;
        private bool fitToPageField;

        /// <summary>
        /// Needed so that a missing attribute reads as its default. For example, with fitToPage set
        /// to true and autoPageBreaks left alone, only fitToPage is written.
        /// </summary>
        public CT_PageSetUpPr()
        {
            this.autoPageBreaksField = true;
            this.fitToPageField = false;
        }

        [DefaultValue(true), XmlAttribute]
        public bool autoPageBreaks
        {
            get
            {
                return this.autoPageBreaksField;
            }
            set
            {
                this.autoPageBreaksField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool fitToPage
        {
            get
            {
                return this.fitToPageField;
            }
            set
            {
                this.fitToPageField = value;
            }
        }
    }
}
