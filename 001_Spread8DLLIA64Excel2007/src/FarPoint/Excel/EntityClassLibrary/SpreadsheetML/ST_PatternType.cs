/*
 * Fill pattern types serialized by member name, running from none and solid through the dark,
 * light and gray patterns. none is the zero value a fresh field holds, and inserting a member
 * would shift the integer value of every later one.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public enum ST_PatternType
    {
        none,
        solid,
        mediumGray,
        darkGray,
        lightGray,
        darkHorizontal,
        darkVertical,
        darkDown,
        darkUp,
        darkGrid,
        darkTrellis,
        lightHorizontal,
        lightVertical,
        lightDown,
        lightUp,
        lightGrid,
        lightTrellis,
        gray125,
        gray0625
    }
}
