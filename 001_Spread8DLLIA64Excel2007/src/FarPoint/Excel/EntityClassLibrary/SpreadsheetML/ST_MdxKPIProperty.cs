/*
 * KPI property codes written by member name; declaration order fixes their integer values, with v
 * at zero.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public enum ST_MdxKPIProperty
    {
        v,
        g,
        s,
        t,
        w,
        m
    }
}
