/*
 * Is the root object of a chart's user-shapes part. It serializes as a userShapes element in the
 * chart namespace, and its anchored shapes are in the chartDrawing namespace.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")]
    [XmlRoot("userShapes", Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart", IsNullable=false)]
    public class CT_Drawing
    {
        /// <summary>
        /// Relative and absolute anchors are kept in separate arrays. On writing, every
        /// relSizeAnchor element comes before every absSizeAnchor element, whatever their order was
        /// when read.
        /// </summary>
        [XmlElement("relSizeAnchor", Namespace="http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")]
        public CT_RelSizeAnchor[] relSizeAnchor { get; set; }
        [XmlElement("absSizeAnchor", Namespace="http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")]
        public CT_AbsSizeAnchor[] absSizeAnchor { get; set; }
    }
}
