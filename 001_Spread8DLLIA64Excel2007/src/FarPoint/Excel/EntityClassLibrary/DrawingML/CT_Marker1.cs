/*
 * Gives one anchor point of a worksheet drawing as a cell column and row plus offsets within that
 * cell, with each part written as a child element.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(TypeName="CT_Marker", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    public class CT_Marker1
    {
        [XmlElement("col")]
        public int col { get; set; }
        /// <summary>
        /// The offsets are longs, while col and row are ints. None of the four has a Specified
        /// flag, so all of them are always written, zeros included.
        /// </summary>
        [XmlElement("colOff")]
        public long colOff { get; set; }
        [XmlElement("row")]
        public int row { get; set; }
        [XmlElement("rowOff")]
        public long rowOff { get; set; }
    }
}
