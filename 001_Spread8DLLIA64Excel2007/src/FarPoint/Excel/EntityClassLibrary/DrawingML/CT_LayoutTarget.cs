/*
 * Holds the layout target in the val attribute, with outer as the default.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_LayoutTarget
    {
        public CT_LayoutTarget()
        {
            // Matching the DefaultValue means an absent attribute reads as outer and a value of
            // outer is omitted on writing. Any other target is written.
            this.val = ST_LayoutTarget.outer;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_LayoutTarget.outer)]
        public ST_LayoutTarget val { get; set; }
    }
}
