/*
 * Stands for the CT_Border schema type under a distinct class name; its attributes survive only as
 * raw XmlAttribute objects.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(TypeName="CT_Border", Namespace="urn:schemas-microsoft-com:office:word")]
    public class CT_Border1
    {
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
