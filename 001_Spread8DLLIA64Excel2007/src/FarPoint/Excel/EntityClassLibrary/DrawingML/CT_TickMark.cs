/*
 * Wraps a tick-mark style in val, and the style defaults to cross.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_TickMark
    {
        public CT_TickMark()
        {
            // cross is also ST_TickMark's zero value, so this agrees with a fresh field. Together
            // with DefaultValue, it keeps val="cross" out of the written XML.
            this.val = ST_TickMark.cross;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_TickMark.cross)]
        public ST_TickMark val { get; set; }
    }
}
