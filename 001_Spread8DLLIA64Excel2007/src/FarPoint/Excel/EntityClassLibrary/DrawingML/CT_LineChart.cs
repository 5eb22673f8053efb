/*
 * Describes a 2-D line chart: grouping, series, data labels, drop and high-low lines, up-down
 * bars, marker and smoothing flags, and axis ids.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_LineChart
    {
        [XmlElement("grouping")]
        public CT_Grouping grouping { get; set; }
        [XmlElement("varyColors")]
        public CT_Boolean varyColors { get; set; }
        [XmlElement("ser")]
        public CT_LineSer[] ser { get; set; }
        [XmlElement("dLbls")]
        public CT_DLbls dLbls { get; set; }
        [XmlElement("dropLines")]
        public CT_ChartLines dropLines { get; set; }
        /// <summary>
        /// Drop lines and high-low lines share the CT_ChartLines type but are distinct elements.
        /// Each one is written only when it is not null.
        /// </summary>
        [XmlElement("hiLowLines")]
        public CT_ChartLines hiLowLines { get; set; }
        [XmlElement("upDownBars")]
        public CT_UpDownBars upDownBars { get; set; }
        [XmlElement("marker")]
        public CT_Boolean marker { get; set; }
        [XmlElement("smooth")]
        public CT_Boolean smooth { get; set; }
        /// <summary>
        /// axId repeats, with one element per id. The ids link the chart to the axis elements it is
        /// plotted against.
        /// </summary>
        [XmlElement("axId")]
        public CT_UnsignedInt[] axId { get; set; }
    }
}
