/*
 * Text box content in the WordprocessingML namespace, left unparsed: each child element is stored
 * raw in any.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
    public class CT_TxbxContent
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
    }
}
