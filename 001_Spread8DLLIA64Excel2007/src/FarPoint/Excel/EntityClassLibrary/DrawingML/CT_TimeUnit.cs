/*
 * Wraps a time-unit val that defaults to days: a missing attribute reads as days, and days is
 * never written.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_TimeUnit
    {
        public CT_TimeUnit()
        {
            // This assignment must match the DefaultValue below. If the two differed, a value
            // equal to the DefaultValue would be dropped on write and then read back as days.
            this.val = ST_TimeUnit.days;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_TimeUnit.days)]
        public ST_TimeUnit val { get; set; }
    }
}
