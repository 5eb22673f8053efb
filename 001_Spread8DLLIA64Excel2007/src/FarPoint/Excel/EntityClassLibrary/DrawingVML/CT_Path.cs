/*
 * Models a VML path element with three optional enum attributes, each paired with a Specified flag
 * that XmlSerializer checks before writing and sets after reading; unknown attributes go to
 * anyattr.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public class CT_Path
    {
        [XmlAttribute("gradientshapeok")]
        public ST_TrueFalse gradientshapeok { get; set; }
        [XmlIgnore]
        public bool gradientshapeokSpecified { get; set; }
        /// <summary>
        /// connecttype and extrusionok are qualified with a namespace other than VML, unlike
        /// gradientshapeok, which is written unqualified.
        /// </summary>
        [XmlAttribute("connecttype", Namespace="urn:schemas-microsoft-com:office:office", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ST_ConnectType connecttype { get; set; }
        [XmlIgnore]
        public bool connecttypeSpecified { get; set; }
        [XmlAttribute("extrusionok", Namespace="urn:schemas-microsoft-com:office:office", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ST_TrueFalse extrusionok { get; set; }
        [XmlIgnore]
        public bool extrusionokSpecified { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
