/*
 * Maps an idmap element: ext is qualified with the VML namespace and written only when
 * extSpecified is true, while data stays a plain string.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:office:office")]
    public class CT_IdMap
    {
        [XmlAttribute("ext", Namespace="urn:schemas-microsoft-com:vml", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ST_Ext ext { get; set; }
        [XmlIgnore]
        public bool extSpecified { get; set; }
        [XmlAttribute("data")]
        public string data { get; set; }
    }
}
