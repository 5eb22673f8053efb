/*
 * Holds a gap size in the val attribute, with 150 as the default.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_GapAmount
    {
        public CT_GapAmount()
        {
            // Matching the DefaultValue means an absent attribute reads as 150 and a value of 150
            // is omitted when writing. A value of 300 would appear in the output.
            this.val = (ushort)150;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(typeof(ushort), "150")]
        public ushort val { get; set; }
    }
}
