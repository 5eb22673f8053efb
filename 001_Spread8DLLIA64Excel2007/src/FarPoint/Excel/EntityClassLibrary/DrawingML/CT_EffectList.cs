/*
 * Keeps all children of an effect-list element as raw XmlElement nodes, so the effects round-trip
 * without being modelled.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_EffectList
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
    }
}
