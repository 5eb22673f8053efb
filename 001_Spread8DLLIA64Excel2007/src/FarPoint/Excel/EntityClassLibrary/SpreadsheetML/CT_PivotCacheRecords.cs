/*
 * Maps the pivotCacheRecords root element: its r children become CT_R objects and an optional
 * count attribute travels beside them, with nothing linking count to the array length.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlRoot("pivotCacheRecords", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false), Serializable, DebuggerStepThrough, CLSCompliant(false), DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_PivotCacheRecords
    {
        private CT_R[] rField;
        private CT_ExtensionList extLstField;
        private uint countField;
        private bool countSpecifiedField;

        /// <summary>
        /// Each CT_R is written as a repeated r element under the root, in array order.
        /// </summary>
        [XmlElement("r")]
        public CT_R[] r
        {
            get
            {
                return this.rField;
            }
            set
            {
                this.rField = value;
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

        [XmlAttribute]
        public uint count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }

        /// <summary>
        /// count is written only while this is true, and reading a count attribute sets it true;
        /// with three r items the caller must set count to 3 and this flag itself.
        /// </summary>
        [XmlIgnore]
        public bool countSpecified
        {
            get
            {
                return this.countSpecifiedField;
            }
            set
            {
                this.countSpecifiedField = value;
            }
        }
    }
}
