/*
 * A title, as used by the axes in EG_AxShared: a text source, layout, an overlay flag, and shape
 * and text formatting. Each is an optional child written in declaration order.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Title
    {
        /// <summary>
        /// The text comes through CT_Tx, which holds either a string reference or rich text.
        /// </summary>
        [XmlElement("tx")]
        public CT_Tx tx { get; set; }
        [XmlElement("layout")]
        public CT_Layout layout { get; set; }
        [XmlElement("overlay")]
        public CT_Boolean overlay { get; set; }
        [XmlElement("spPr")]
        public CT_ShapeProperties spPr { get; set; }
        /// <summary>
        /// txPr reuses CT_TextBody, so title formatting has the same body properties, list style
        /// and paragraph parts as a text body.
        /// </summary>
        [XmlElement("txPr")]
        public CT_TextBody txPr { get; set; }
    }
}
