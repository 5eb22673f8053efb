/*
 * Models a VML imagedata element; relid and title are attributes qualified with another namespace,
 * and any other attribute is kept raw in anyattr.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public class CT_ImageData
    {
        /// <summary>
        /// String attributes need no Specified flag: a null value is simply left out when writing.
        /// </summary>
        [XmlAttribute("relid", Namespace="urn:schemas-microsoft-com:office:office", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string relid { get; set; }
        [XmlAttribute("title", Namespace="urn:schemas-microsoft-com:office:office", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string title { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
