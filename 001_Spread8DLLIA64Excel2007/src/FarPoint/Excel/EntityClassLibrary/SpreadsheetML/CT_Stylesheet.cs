/*
 * Root of a style sheet, serialized as a styleSheet element: number formats, fonts, fills,
 * borders, cell style and cell formats, named styles, differential formats, colors and extensions,
 * each left out when null. Members serialize in declaration order, so moving a property changes
 * the element order in the written XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [XmlRoot("styleSheet", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false)]
    public class CT_Stylesheet
    {
        [XmlElement("numFmts")]
        public CT_NumFmts numFmts { get; set; }
        [XmlElement("fonts")]
        public CT_Fonts fonts { get; set; }
        [XmlElement("fills")]
        public CT_Fills fills { get; set; }
        [XmlElement("borders")]
        public CT_Borders borders { get; set; }
        [XmlElement("cellStyleXfs")]
        public CT_CellStyleXfs cellStyleXfs { get; set; }
        [XmlElement("cellXfs")]
        public CT_CellXfs cellXfs { get; set; }
        [XmlElement("cellStyles")]
        public CT_CellStyles cellStyles { get; set; }
        [XmlElement("dxfs")]
        public CT_Dxfs dxfs { get; set; }
        /// <summary>
        /// Child elements with no typed member are collected here on read; on write they are
        /// emitted between dxfs and colors because of where this property is declared.
        /// </summary>
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlElement("colors")]
        public CT_Colors colors { get; set; }
        [XmlElement("extLst")]
        public CT_ExtensionList extLst { get; set; }
    }
}
