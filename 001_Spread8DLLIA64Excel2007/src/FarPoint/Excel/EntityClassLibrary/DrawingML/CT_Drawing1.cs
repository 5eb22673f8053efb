/*
 * Is the root object of a spreadsheet drawing part. It is written as wsDr and holds the sheet's
 * two-cell, one-cell and absolute anchors in separate arrays.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    /// <summary>
    /// TypeName gives this class the schema name CT_Drawing in the spreadsheetDrawing namespace. It
    /// therefore does not clash with the chart-drawing class that has the same schema name.
    /// </summary>
    [Serializable, CLSCompliant(false), XmlType(TypeName="CT_Drawing", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    [XmlRoot("wsDr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable=false)]
    public class CT_Drawing1
    {
        /// <summary>
        /// Because each anchor kind has its own array, anchors are written grouped by kind in the
        /// order declared here.
        /// </summary>
        [XmlElement("twoCellAnchor")]
        public CT_TwoCellAnchor[] twoCellAnchor { get; set; }
        [XmlElement("oneCellAnchor")]
        public CT_OneCellAnchor[] oneCellAnchor { get; set; }
        [XmlElement("absoluteAnchor")]
        public CT_AbsoluteAnchor[] absoluteAnchor { get; set; }
    }
}
