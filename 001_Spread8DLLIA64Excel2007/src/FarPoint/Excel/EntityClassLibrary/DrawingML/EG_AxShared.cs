/*
 * Being abstract, this type is only created through subclasses such as CT_ValAx. Every member is a
 * reference, so a fresh axis writes none of these elements until each one is set.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    /// <summary>The elements every chart axis starts with (ECMA-376 Part 1, EG_AxShared), serialized before each axis's own.</summary>
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public abstract class EG_AxShared
    {
        /// <summary>
        /// axId and crossAx are plain CT_UnsignedInt values. Nothing here checks that crossAx
        /// matches the axId of another axis.
        /// </summary>
        [XmlElement("axId")]
        public CT_UnsignedInt axId { get; set; }
        [XmlElement("scaling")]
        public CT_Scaling scaling { get; set; }
        [XmlElement("delete")]
        public CT_Boolean delete { get; set; }
        [XmlElement("axPos")]
        public CT_AxPos axPos { get; set; }
        [XmlElement("majorGridlines")]
        public CT_ChartLines majorGridlines { get; set; }
        [XmlElement("minorGridlines")]
        public CT_ChartLines minorGridlines { get; set; }
        [XmlElement("title")]
        public CT_Title title { get; set; }
        [XmlElement("numFmt")]
        public CT_NumFmt numFmt { get; set; }
        /// <summary>
        /// Each tick mark is its own CT_TickMark, so one created with new starts at cross and
        /// writes no val.
        /// </summary>
        [XmlElement("majorTickMark")]
        public CT_TickMark majorTickMark { get; set; }
        [XmlElement("minorTickMark")]
        public CT_TickMark minorTickMark { get; set; }
        /// <summary>
        /// A new CT_TickLblPos starts at nextTo and is also left without a val on write.
        /// </summary>
        [XmlElement("tickLblPos")]
        public CT_TickLblPos tickLblPos { get; set; }
        [XmlElement("spPr")]
        public CT_ShapeProperties spPr { get; set; }
        [XmlElement("txPr")]
        public CT_TextBody txPr { get; set; }
        [XmlElement("crossAx")]
        public CT_UnsignedInt crossAx { get; set; }
        /// <summary>
        /// The choice is made by runtime type: a CT_Crosses writes crosses, a CT_Double writes
        /// crossesAt, and null writes neither element.
        /// </summary>
        [XmlElement("crosses", typeof(CT_Crosses))]
        [XmlElement("crossesAt", typeof(CT_Double))]
        public object Item { get; set; }
    }
}
