/*
 * A text body made of body properties, an optional list style, and then zero or more paragraphs,
 * in that element order.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_TextBody
    {
        [XmlElement("bodyPr")]
        public CT_TextBodyProperties bodyPr { get; set; }
        [XmlElement("lstStyle")]
        public CT_TextListStyle lstStyle { get; set; }
        /// <summary>
        /// Each paragraph is written as its own p element. A null or empty array writes no
        /// paragraphs.
        /// </summary>
        [XmlElement("p")]
        public CT_TextParagraph[] p { get; set; }
    }
}
