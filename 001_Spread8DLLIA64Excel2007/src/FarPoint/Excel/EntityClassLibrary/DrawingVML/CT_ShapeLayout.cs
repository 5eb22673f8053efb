/*
 * Models a shapelayout element with one typed idmap child and any other children kept raw in any;
 * the VML-qualified ext is written only when extSpecified is true.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:office:office")]
    public class CT_ShapeLayout
    {
        [XmlElement("idmap")]
        public CT_IdMap idmap { get; set; }
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAttribute("ext", Namespace="urn:schemas-microsoft-com:vml", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ST_Ext ext { get; set; }
        [XmlIgnore]
        public bool extSpecified { get; set; }
    }
}
