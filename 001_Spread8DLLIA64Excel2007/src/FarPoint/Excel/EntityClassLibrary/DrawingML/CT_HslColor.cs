/*
 * Gives a colour as hue, saturation and luminance attributes, in addition to whatever members
 * EG_ColorTransform supplies.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_HslColor : EG_ColorTransform
    {
        /// <summary>
        /// The C# names end in 1, but the XML attributes are hue, sat and lum. All three are ints
        /// with no Specified flag, so they are always written.
        /// </summary>
        [XmlAttribute("hue")]
        public int hue1 { get; set; }
        [XmlAttribute("sat")]
        public int sat1 { get; set; }
        [XmlAttribute("lum")]
        public int lum1 { get; set; }
    }
}
