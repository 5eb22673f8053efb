/*
 * Root of a relationships part: each Relationship element, repeated with no wrapper element, fills
 * one array slot, and a null array writes no entries.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.Package
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/package/2006/relationships")]
    [XmlRoot("Relationships", Namespace="http://schemas.openxmlformats.org/package/2006/relationships", IsNullable=false)]
    public class CT_Relationships
    {
        [XmlElement("Relationship")]
        public CT_Relationship[] Relationship { get; set; }
    }
}
