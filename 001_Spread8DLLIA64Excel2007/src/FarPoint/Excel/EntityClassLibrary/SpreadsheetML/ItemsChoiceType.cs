/*
 * Element names for a choice between font property elements; each member serializes as its own
 * name, and name stands where ItemsChoiceType1 has rFont.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public enum ItemsChoiceType
    {
        b,
        charset,
        color,
        condense,
        extend,
        family,
        i,
        name,
        outline,
        scheme,
        shadow,
        strike,
        sz,
        u,
        vertAlign
    }
}
