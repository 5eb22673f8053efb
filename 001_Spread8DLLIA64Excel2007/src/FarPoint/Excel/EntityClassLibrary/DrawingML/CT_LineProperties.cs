/*
 * Describes line formatting. It offers four fill properties, a preset dash style, unmodelled
 * children kept as raw XML, and an optional width attribute.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_LineProperties
    {
        [XmlElement("noFill")]
        public CT_NoFillProperties noFill { get; set; }
        [XmlElement("solidFill")]
        public CT_SolidColorFillProperties solidFill { get; set; }
        [XmlElement("gradFill")]
        public CT_GradientFillProperties gradFill { get; set; }
        [XmlElement("pattFill")]
        public CT_PatternFillProperties pattFill { get; set; }
        [XmlElement("prstDash")]
        public CT_PresetLineDashProperties prstDash { get; set; }
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        /// <summary>
        /// w is written only when wSpecified is true. On reading, the serializer sets wSpecified
        /// when the attribute is present, so a width of 0 is distinguishable from no width at all.
        /// </summary>
        [XmlAttribute("w")]
        public int w { get; set; }
        [XmlIgnore]
        public bool wSpecified { get; set; }
    }
}
