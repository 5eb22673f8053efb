/*
 * Holds a chart grouping value in the val attribute, with standard as the default.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Grouping
    {
        public CT_Grouping()
        {
            // Matching the DefaultValue means an absent attribute reads as standard and the value
            // standard is never written. Any other grouping appears in the output.
            this.val = ST_Grouping.standard;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_Grouping.standard)]
        public ST_Grouping val { get; set; }
    }
}
