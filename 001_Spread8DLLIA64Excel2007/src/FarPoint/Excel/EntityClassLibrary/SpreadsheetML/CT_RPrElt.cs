/*
 * Maps a text run's formatting elements to one object array in XML order, with a parallel array
 * naming the element each entry came from.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_RPrElt
    {
        /// <summary>
        /// Many names share a type, e.g. charset and family are both CT_IntProperty, so
        /// XmlChoiceIdentifier takes the element name from ItemsElementName at the same index; the
        /// font name is rFont here, not name as in CT_Font.
        /// </summary>
        [XmlElement("rFont", typeof(CT_FontName))]
        [XmlElement("charset", typeof(CT_IntProperty))]
        [XmlElement("family", typeof(CT_IntProperty))]
        [XmlElement("b", typeof(CT_BooleanProperty))]
        [XmlElement("i", typeof(CT_BooleanProperty))]
        [XmlElement("strike", typeof(CT_BooleanProperty))]
        [XmlElement("outline", typeof(CT_BooleanProperty))]
        [XmlElement("shadow", typeof(CT_BooleanProperty))]
        [XmlElement("condense", typeof(CT_BooleanProperty))]
        [XmlElement("extend", typeof(CT_BooleanProperty))]
        [XmlElement("color", typeof(CT_Color))]
        [XmlElement("sz", typeof(CT_FontSize))]
        [XmlElement("u", typeof(CT_UnderlineProperty))]
        [XmlElement("vertAlign", typeof(CT_VerticalAlignFontProperty))]
        [XmlElement("scheme", typeof(CT_FontScheme))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }
        /// <summary>
        /// Uses ItemsChoiceType1, not CT_Font's ItemsChoiceType; it must be as long as Items and in
        /// the same order, entry k naming the element for Items[k].
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName { get; set; }
    }
}
