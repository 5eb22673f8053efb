/*
 * Describes a theme font scheme by name, with a major and a minor font collection, each of which
 * is a CT_FontCollection.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_FontScheme
    {
        [XmlElement("majorFont")]
        public CT_FontCollection majorFont { get; set; }
        [XmlElement("minorFont")]
        public CT_FontCollection minorFont { get; set; }
        /// <summary>
        /// The name is written as an attribute on the scheme element. If it is null, the attribute
        /// is left out.
        /// </summary>
        [XmlAttribute("name")]
        public string name { get; set; }
    }
}
