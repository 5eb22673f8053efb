/*
 * Holds a VML handles element, keeping each child element as an untyped XmlElement in any.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public class CT_Handles
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
    }
}
