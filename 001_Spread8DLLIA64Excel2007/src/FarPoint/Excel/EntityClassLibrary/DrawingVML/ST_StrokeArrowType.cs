/*
 * Arrowhead shapes for a VML stroke, each written as its member name, none included.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public enum ST_StrokeArrowType
    {
        none,
        block,
        classic,
        oval,
        diamond,
        open
    }
}
