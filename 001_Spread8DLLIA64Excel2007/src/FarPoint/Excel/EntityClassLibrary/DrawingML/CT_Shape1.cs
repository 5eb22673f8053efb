/*
 * Spreadsheet-drawing shape kept as raw XML; TypeName gives it the schema name CT_Shape in that
 * namespace.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(TypeName="CT_Shape", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    public class CT_Shape1
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
