/*
 * Holds an axis label offset in the val attribute, with 100 as the default.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_LblOffset
    {
        public CT_LblOffset()
        {
            // Matching the DefaultValue means an absent attribute reads as 100 and a value of 100
            // is omitted when writing. Values such as 200 are written.
            this.val = (ushort)100;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(typeof(ushort), "100")]
        public ushort val { get; set; }
    }
}
