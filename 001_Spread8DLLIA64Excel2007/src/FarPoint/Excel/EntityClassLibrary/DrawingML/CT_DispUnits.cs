/*
 * Holds an axis display-unit setting as either a custom numeric unit or a built-in unit, and keeps
 * unmodelled children as raw XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_DispUnits
    {
        /// <summary>
        /// The two choices have distinct types, so the runtime type of Item decides whether
        /// custUnit or builtInUnit is written. A null Item writes neither element.
        /// </summary>
        [XmlElement("custUnit", typeof(CT_Double))]
        [XmlElement("builtInUnit", typeof(CT_BuiltInUnit))]
        public object Item { get; set; }
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
    }
}
