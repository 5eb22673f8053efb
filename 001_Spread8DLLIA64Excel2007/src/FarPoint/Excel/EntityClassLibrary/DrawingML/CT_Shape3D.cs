/*
 * 3D shape settings: raw child elements plus an optional preset material attribute.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_Shape3D
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAttribute("prstMaterial")]
        public ST_PresetMaterialType prstMaterial { get; set; }
        /// <summary>
        /// prstMaterial is written only when this is true, and it is set true when reading finds
        /// the attribute.
        /// </summary>
        [XmlIgnore]
        public bool prstMaterialSpecified { get; set; }
    }
}
