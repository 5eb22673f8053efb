/*
 * Holds the chart perspective attribute as a byte defaulting to 30.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Perspective
    {
        /// <summary>
        /// With the matching DefaultValue, a missing val reads as 30 and a val of 30 is omitted.
        /// </summary>
        public CT_Perspective()
        {
            this.val = (byte)30;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(typeof(byte), "30")]
        public byte val { get; set; }
    }
}
