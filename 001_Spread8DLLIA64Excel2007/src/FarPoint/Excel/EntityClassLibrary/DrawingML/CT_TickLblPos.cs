/*
 * Wraps one tick-label position val. It reads as nextTo when the attribute is missing and is left
 * out on write while it stays nextTo.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_TickLblPos
    {
        public CT_TickLblPos()
        {
            // This assignment is needed because nextTo is the third enum member, with value 2.
            // Without it, a missing val would read as high, the member with value 0.
            this.val = ST_TickLblPos.nextTo;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_TickLblPos.nextTo)]
        public ST_TickLblPos val { get; set; }
    }
}
