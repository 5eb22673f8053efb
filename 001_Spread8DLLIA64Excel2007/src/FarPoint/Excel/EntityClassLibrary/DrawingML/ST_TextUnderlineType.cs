/*
 * Eighteen underline styles written by name. none is the zero value, so an unset field holds none.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public enum ST_TextUnderlineType
    {
        none,
        words,
        sng,
        dbl,
        heavy,
        dotted,
        dottedHeavy,
        dash,
        dashHeavy,
        dashLong,
        dashLongHeavy,
        dotDash,
        dotDashHeavy,
        dotDotDash,
        dotDotDashHeavy,
        wavy,
        wavyHeavy,
        wavyDbl
    }
}
