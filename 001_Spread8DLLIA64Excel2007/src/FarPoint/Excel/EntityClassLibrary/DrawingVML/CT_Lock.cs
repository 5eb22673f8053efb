/*
 * Models a lock element. ext has no Specified flag, so it is always written, as view when never
 * set; aspectratio is written only when aspectratioSpecified is true.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:office:office")]
    public class CT_Lock
    {
        [XmlAttribute("ext", Namespace="urn:schemas-microsoft-com:vml", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ST_Ext ext { get; set; }
        [XmlAttribute("aspectratio")]
        public ST_TrueFalse aspectratio { get; set; }
        [XmlIgnore]
        public bool aspectratioSpecified { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
