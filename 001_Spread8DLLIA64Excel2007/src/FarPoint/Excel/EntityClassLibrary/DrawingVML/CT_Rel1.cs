/*
 * Stands for the CT_Rel schema type under another class name, holding all of its attributes raw in
 * anyattr.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(TypeName="CT_Rel", Namespace="urn:schemas-microsoft-com:office:powerpoint")]
    public class CT_Rel1
    {
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
