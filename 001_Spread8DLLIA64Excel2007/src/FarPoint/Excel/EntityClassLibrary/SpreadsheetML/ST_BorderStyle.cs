/*
 * Cell border line styles, serialized by member name; @double carries XmlEnum("double") because
 * double is a C# keyword, and none is the zero value a fresh field holds.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public enum ST_BorderStyle
    {
        none,
        thin,
        medium,
        dashed,
        dotted,
        thick,
        [XmlEnum("double")] @double,
        hair,
        mediumDashed,
        dashDot,
        mediumDashDot,
        dashDotDot,
        mediumDashDotDot,
        slantDashDot
    }
}
