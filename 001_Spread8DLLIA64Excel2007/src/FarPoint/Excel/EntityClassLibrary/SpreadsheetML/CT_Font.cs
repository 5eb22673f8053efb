/*
 * Maps a font's property elements to one object array, kept in XML order, with a parallel array
 * recording which element name each entry came from.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Font
    {
        /// <summary>
        /// Several names share one type, e.g. b, i and strike are all CT_BooleanProperty, so the
        /// type alone cannot pick the element name; XmlChoiceIdentifier takes it from
        /// ItemsElementName at the same index.
        /// </summary>
        [XmlElement("b", typeof(CT_BooleanProperty))]
        [XmlElement("i", typeof(CT_BooleanProperty))]
        [XmlElement("strike", typeof(CT_BooleanProperty))]
        [XmlElement("condense", typeof(CT_BooleanProperty))]
        [XmlElement("extend", typeof(CT_BooleanProperty))]
        [XmlElement("outline", typeof(CT_BooleanProperty))]
        [XmlElement("shadow", typeof(CT_BooleanProperty))]
        [XmlElement("u", typeof(CT_UnderlineProperty))]
        [XmlElement("vertAlign", typeof(CT_VerticalAlignFontProperty))]
        [XmlElement("sz", typeof(CT_FontSize))]
        [XmlElement("color", typeof(CT_Color))]
        [XmlElement("name", typeof(CT_FontName))]
        [XmlElement("family", typeof(CT_IntProperty))]
        [XmlElement("charset", typeof(CT_IntProperty))]
        [XmlElement("scheme", typeof(CT_FontScheme))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }
        /// <summary>
        /// Must be as long as Items and in the same order: entry k names the element written for
        /// Items[k].
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }
}
