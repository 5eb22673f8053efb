/*
 * Holds a chart legend's position, serialized as the val attribute and starting at r.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_LegendPos
    {
        public CT_LegendPos()
        {
            this.val = ST_LegendPos.r;
        }
        /// <summary>
        /// XmlSerializer omits val while it equals this default, which matches the r the
        /// constructor sets.
        /// </summary>
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_LegendPos.r)]
        public ST_LegendPos val { get; set; }
    }
}
