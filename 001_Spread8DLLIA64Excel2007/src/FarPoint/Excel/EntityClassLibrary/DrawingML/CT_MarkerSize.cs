/*
 * Holds a marker size in the val attribute, stored as a byte with 5 as the default.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_MarkerSize
    {
        public CT_MarkerSize()
        {
            // Matching the DefaultValue means an absent attribute reads as 5 and a size of 5 is
            // omitted on writing. A size of 7 is written.
            this.val = (byte)5;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(typeof(byte), "5")]
        public byte val { get; set; }
    }
}
