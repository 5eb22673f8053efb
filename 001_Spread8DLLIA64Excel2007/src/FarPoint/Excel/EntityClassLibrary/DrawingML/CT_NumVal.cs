/*
 * One cached numeric point: value text v, its idx attribute and an optional per-point formatCode.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_NumVal
    {
        /// <summary>
        /// v stays a string; no number parsing happens here.
        /// </summary>
        [XmlElement("v")]
        public string v { get; set; }
        [XmlAttribute("idx")]
        public uint idx { get; set; }
        [XmlAttribute("formatCode")]
        public string formatCode { get; set; }
    }
}
