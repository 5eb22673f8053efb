/*
 * A wrap element with no typed members; all of its attributes are kept raw in anyattr.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:office:word")]
    public class CT_Wrap
    {
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
