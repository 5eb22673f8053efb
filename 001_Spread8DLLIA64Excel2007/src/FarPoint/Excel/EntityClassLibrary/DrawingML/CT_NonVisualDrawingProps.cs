/*
 * Carries non-visual drawing properties as attributes, with unmodeled child elements captured raw
 * in any.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_NonVisualDrawingProps
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAttribute("id")]
        public uint id { get; set; }
        [XmlAttribute("name")]
        public string name { get; set; }
        [XmlAttribute("descr")]
        public string descr { get; set; }
        /// <summary>
        /// DefaultValue(false) makes the serializer omit hidden when it is false, so only
        /// hidden="true" appears in output.
        /// </summary>
        [XmlAttribute("hidden")]
        [System.ComponentModel.DefaultValue(false)]
        public bool hidden { get; set; }
    }
}
