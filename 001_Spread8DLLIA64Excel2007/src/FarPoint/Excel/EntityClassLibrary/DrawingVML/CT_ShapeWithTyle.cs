/*
 * Pairs one VML shapetype element with one shape element, each read into its own typed property.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public class CT_ShapeWithTyle
    {
        [XmlElement("shapetype")]
        public CT_Shapetype shapetype { get; set; }
        [XmlElement("shape")]
        public CT_Shape3 shape { get; set; }
    }
}
