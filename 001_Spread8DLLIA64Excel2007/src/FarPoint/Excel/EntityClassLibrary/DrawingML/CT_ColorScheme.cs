/*
 * Maps a theme color scheme: two dark and two light colors, six accents and the two hyperlink
 * colors, written as elements in that order, plus the scheme name as an attribute.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_ColorScheme
    {
        [XmlElement("dk1")]
        public CT_Color dk1 { get; set; }
        [XmlElement("lt1")]
        public CT_Color lt1 { get; set; }
        [XmlElement("dk2")]
        public CT_Color dk2 { get; set; }
        [XmlElement("lt2")]
        public CT_Color lt2 { get; set; }
        [XmlElement("accent1")]
        public CT_Color accent1 { get; set; }
        [XmlElement("accent2")]
        public CT_Color accent2 { get; set; }
        [XmlElement("accent3")]
        public CT_Color accent3 { get; set; }
        [XmlElement("accent4")]
        public CT_Color accent4 { get; set; }
        [XmlElement("accent5")]
        public CT_Color accent5 { get; set; }
        [XmlElement("accent6")]
        public CT_Color accent6 { get; set; }
        [XmlElement("hlink")]
        public CT_Color hlink { get; set; }
        [XmlElement("folHlink")]
        public CT_Color folHlink { get; set; }
        [XmlAttribute("name")]
        public string name { get; set; }
    }
}
