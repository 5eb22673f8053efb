/*
 * Models a VML shapetype element: repeated stroke, path and lock children fill typed arrays, other
 * children go to any, and id, coordsize, spt and the path attribute become strings.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public class CT_Shapetype
    {
        [XmlElement("stroke")]
        public CT_Stroke[] stroke { get; set; }
        [XmlElement("path")]
        public CT_Path[] path { get; set; }
        [XmlElement("lock", Namespace="urn:schemas-microsoft-com:office:office")]
        public CT_Lock[] @lock { get; set; }
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAttribute("id")]
        public string id { get; set; }
        [XmlAttribute("coordsize")]
        public string coordsize { get; set; }
        [XmlAttribute("spt", Namespace="urn:schemas-microsoft-com:office:office", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string spt { get; set; }
        /// <summary>
        /// C# cannot reuse the name path, which already maps the path child elements, so path1
        /// holds the path attribute text.
        /// </summary>
        [XmlAttribute("path")]
        public string path1 { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
