/*
 * Holds a preset line dash style; valSpecified controls whether val is written and records whether
 * it was read.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_PresetLineDashProperties
    {
        [XmlAttribute("val")]
        public ST_PresetLineDashVal val { get; set; }
        [XmlIgnore]
        public bool valSpecified { get; set; }
    }
}
