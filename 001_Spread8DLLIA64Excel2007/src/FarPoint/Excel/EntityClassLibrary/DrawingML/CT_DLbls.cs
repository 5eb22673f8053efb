/*
 * Maps a chart data-labels element for XmlSerializer. Recognised children go into the parallel
 * Items and ItemsElementName arrays, and any other child lands in any.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_DLbls
    {
        /// <summary>
        /// On reading, child elements that match none of the names listed on Items are kept here,
        /// so they are not dropped when the chart is written back.
        /// </summary>
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        /// <summary>
        /// Several names share CT_Boolean, so the runtime type alone cannot pick the element name.
        /// The serializer takes the name from ItemsElementName at the same index: a CT_Boolean at
        /// Items[2] paired with the showVal entry is written as a showVal element. The separator
        /// element carries plain string content.
        /// </summary>
        [XmlElement("delete", typeof(CT_Boolean))]
        [XmlElement("numFmt", typeof(CT_NumFmt))]
        [XmlElement("spPr", typeof(CT_ShapeProperties))]
        [XmlElement("txPr", typeof(CT_TextBody))]
        [XmlElement("dLblPos", typeof(CT_DLblPos))]
        [XmlElement("showLegendKey", typeof(CT_Boolean))]
        [XmlElement("showVal", typeof(CT_Boolean))]
        [XmlElement("showCatName", typeof(CT_Boolean))]
        [XmlElement("showSerName", typeof(CT_Boolean))]
        [XmlElement("showPercent", typeof(CT_Boolean))]
        [XmlElement("showBubbleSize", typeof(CT_Boolean))]
        [XmlElement("separator", typeof(string))]
        [XmlElement("showLeaderLines", typeof(CT_Boolean))]
        [XmlElement("leaderLines", typeof(CT_ChartLines))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }
        /// <summary>
        /// Must match Items in length. Each entry holds the enum value whose name gives the element
        /// name for the Items entry at that index.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType2[] ItemsElementName { get; set; }
    }
}
