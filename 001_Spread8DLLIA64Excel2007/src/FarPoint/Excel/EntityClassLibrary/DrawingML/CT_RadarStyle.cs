/*
 * Holds a radar style attribute that defaults to standard.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_RadarStyle
    {
        /// <summary>
        /// Matching the DefaultValue, a missing val reads as standard and standard is not written
        /// out.
        /// </summary>
        public CT_RadarStyle()
        {
            this.val = ST_RadarStyle.standard;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_RadarStyle.standard)]
        public ST_RadarStyle val { get; set; }
    }
}
