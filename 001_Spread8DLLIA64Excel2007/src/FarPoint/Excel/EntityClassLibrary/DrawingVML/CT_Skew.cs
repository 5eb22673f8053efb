/*
 * A skew element whose attributes are all kept as raw XmlAttribute objects in anyattr.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:office:office")]
    public class CT_Skew
    {
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
