/*
 * Describes a font reference: a typeface name, optional panose bytes, and pitch family and charset
 * values. Those two values are left out on write while they equal their defaults.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_TextFont
    {
        public CT_TextFont()
        {
            // This matches the DefaultValue of 1 below, so a missing charset reads as 1 and a
            // charset of 1 is not written.
            this.charset = (sbyte)1;
        }
        [XmlAttribute("typeface")]
        public string typeface { get; set; }
        [XmlAttribute("panose", DataType="hexBinary")]
        public byte[] panose { get; set; }
        /// <summary>
        /// No assignment in the constructor is needed here, because a fresh sbyte is already 0,
        /// which equals this default.
        /// </summary>
        [XmlAttribute("pitchFamily")]
        [System.ComponentModel.DefaultValue(typeof(sbyte), "0")]
        public sbyte pitchFamily { get; set; }
        /// <summary>
        /// A charset of 1 is left out on write, and any other value, including 0, is written.
        /// </summary>
        [XmlAttribute("charset")]
        [System.ComponentModel.DefaultValue(typeof(sbyte), "1")]
        public sbyte charset { get; set; }
    }
}
