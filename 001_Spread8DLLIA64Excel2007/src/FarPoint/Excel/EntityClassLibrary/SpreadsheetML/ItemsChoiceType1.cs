/*
 * The same element names as ItemsChoiceType, except that rFont stands where that enum has name;
 * XmlSerializer writes each member as its own name.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public enum ItemsChoiceType1
    {
        b,
        charset,
        color,
        condense,
        extend,
        family,
        i,
        outline,
        rFont,
        scheme,
        shadow,
        strike,
        sz,
        u,
        vertAlign
    }
}
