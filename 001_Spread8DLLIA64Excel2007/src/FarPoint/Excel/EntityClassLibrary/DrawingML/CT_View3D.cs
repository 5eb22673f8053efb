/*
 * 3-D view settings for a chart: X and Y rotation, height and depth percentages, a
 * right-angle-axes flag, and perspective. Each is an optional child element written in this order.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_View3D
    {
        [XmlElement("rotX")]
        public CT_RotX rotX { get; set; }
        [XmlElement("hPercent")]
        public CT_HPercent hPercent { get; set; }
        [XmlElement("rotY")]
        public CT_RotY rotY { get; set; }
        [XmlElement("depthPercent")]
        public CT_DepthPercent depthPercent { get; set; }
        /// <summary>
        /// rAngAx is a CT_Boolean element rather than a bare bool, so null means the element is
        /// absent, not false.
        /// </summary>
        [XmlElement("rAngAx")]
        public CT_Boolean rAngAx { get; set; }
        [XmlElement("perspective")]
        public CT_Perspective perspective { get; set; }
    }
}
