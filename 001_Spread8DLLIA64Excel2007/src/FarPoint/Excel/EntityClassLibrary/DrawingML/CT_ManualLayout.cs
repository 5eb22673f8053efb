/*
 * Describes a manual layout: which area is targeted, a mode for each of x, y, w and h, and the
 * four CT_Double values those modes apply to.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_ManualLayout
    {
        [XmlElement("layoutTarget")]
        public CT_LayoutTarget layoutTarget { get; set; }
        /// <summary>
        /// Each mode property pairs with the value of the same letter below. For example, xMode
        /// governs how x is interpreted.
        /// </summary>
        [XmlElement("xMode")]
        public CT_LayoutMode xMode { get; set; }
        [XmlElement("yMode")]
        public CT_LayoutMode yMode { get; set; }
        [XmlElement("wMode")]
        public CT_LayoutMode wMode { get; set; }
        [XmlElement("hMode")]
        public CT_LayoutMode hMode { get; set; }
        /// <summary>
        /// A value left null is omitted when writing, so the layout can set only some of x, y, w
        /// and h.
        /// </summary>
        [XmlElement("x")]
        public CT_Double x { get; set; }
        [XmlElement("y")]
        public CT_Double y { get; set; }
        [XmlElement("w")]
        public CT_Double w { get; set; }
        [XmlElement("h")]
        public CT_Double h { get; set; }
    }
}
