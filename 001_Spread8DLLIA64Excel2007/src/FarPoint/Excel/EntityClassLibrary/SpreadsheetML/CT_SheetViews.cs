/*
 * Wraps the sheet views of a worksheet or dialogsheet: a flat run of sheetView elements followed
 * by an optional extension list.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable, DebuggerStepThrough, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), CLSCompliant(false), DesignerCategory("code")]
    public class CT_SheetViews
    {
        private CT_SheetView[] sheetViewField;
        private CT_ExtensionList extLstField;

        /// <summary>
        /// Flat list with no inner wrapper. A null or empty array writes no sheetView elements, and
        /// reading fills the array in document order.
        /// </summary>
        [XmlElement("sheetView")]
        public CT_SheetView[] sheetView
        {
            get
            {
                return this.sheetViewField;
            }
            set
            {
                this.sheetViewField = value;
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
    }
}
