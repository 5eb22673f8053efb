/*
 * Holds one content-types entry that pairs a file extension with its content type; both are
 * attributes, and a null value writes no attribute.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.Package
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/package/2006/content-types")]
    public class CT_Default
    {
        [XmlAttribute("Extension")]
        public string Extension { get; set; }
        [XmlAttribute("ContentType")]
        public string ContentType { get; set; }
    }
}
