/*
 * Holds one content-types entry that assigns a content type to a single part name; a null property
 * writes no attribute.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.Package
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/package/2006/content-types")]
    public class CT_Override
    {
        [XmlAttribute("ContentType")]
        public string ContentType { get; set; }
        [XmlAttribute("PartName")]
        public string PartName { get; set; }
    }
}
