/*
 * Like ST_BarGrouping without clustered; percentStacked is the zero value.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public enum ST_Grouping
    {
        percentStacked,
        standard,
        stacked
    }
}
