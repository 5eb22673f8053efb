/*
 * Holds the bar grouping as the val attribute, defaulting to clustered.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_BarGrouping
    {
        /// <summary>
        /// Matches the DefaultValue, so clustered is omitted on write and a missing val reads as
        /// clustered.
        /// </summary>
        public CT_BarGrouping()
        {
            this.val = ST_BarGrouping.clustered;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_BarGrouping.clustered)]
        public ST_BarGrouping val { get; set; }
    }
}
