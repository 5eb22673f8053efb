/*
 * Wraps repeated sheetView elements, each a CT_ChartsheetView, followed by an optional extLst
 * element that is omitted when null.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_ChartsheetViews
    {
        [XmlElement("sheetView")]
        public CT_ChartsheetView[] sheetView { get; set; }
        [XmlElement("extLst")]
        public CT_ExtensionList extLst { get; set; }
    }
}
