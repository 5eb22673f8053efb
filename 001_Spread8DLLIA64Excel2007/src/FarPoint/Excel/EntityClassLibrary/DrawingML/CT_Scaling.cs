/*
 * Axis scaling: optional log base, orientation, maximum and minimum, each written only when
 * non-null.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Scaling
    {
        [XmlElement("logBase")]
        public CT_LogBase logBase { get; set; }
        /// <summary>
        /// An attached CT_Orientation left at minMax is written without its val attribute.
        /// </summary>
        [XmlElement("orientation")]
        public CT_Orientation orientation { get; set; }
        [XmlElement("max")]
        public CT_Double max { get; set; }
        [XmlElement("min")]
        public CT_Double min { get; set; }
    }
}
