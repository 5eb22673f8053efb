/*
 * Holds a doughnut hole size in the val attribute, stored as a byte with 10 as the default.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_HoleSize
    {
        public CT_HoleSize()
        {
            // Matching the DefaultValue means an absent attribute reads as 10 and a value of 10 is
            // omitted when writing. As a byte, the value cannot exceed 255.
            this.val = (byte)10;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(typeof(byte), "10")]
        public byte val { get; set; }
    }
}
