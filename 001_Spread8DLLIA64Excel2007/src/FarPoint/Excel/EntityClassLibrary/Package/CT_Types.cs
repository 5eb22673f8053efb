/*
 * Root of a content-types part that holds repeated Default entries (keyed by extension) and
 * Override entries (keyed by part name), each in its own array with no wrapper element.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.Package
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/package/2006/content-types")]
    [XmlRoot("Types", Namespace="http://schemas.openxmlformats.org/package/2006/content-types", IsNullable=false)]
    public class CT_Types
    {
        [XmlElement("Default")]
        public CT_Default[] Default { get; set; }
        [XmlElement("Override")]
        public CT_Override[] Override { get; set; }
    }
}
