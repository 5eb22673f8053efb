/*
 * Describes one border as up to seven side elements, each a CT_BorderPr that is omitted when null,
 * plus diagonal flags and an outline flag. outline defaults to true: the constructor presets it,
 * and a true value is not written.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Border
    {
        public CT_Border()
        {
            this.outline = true;
        }
        [XmlElement("left")]
        public CT_BorderPr left { get; set; }
        [XmlElement("right")]
        public CT_BorderPr right { get; set; }
        [XmlElement("top")]
        public CT_BorderPr top { get; set; }
        [XmlElement("bottom")]
        public CT_BorderPr bottom { get; set; }
        [XmlElement("diagonal")]
        public CT_BorderPr diagonal { get; set; }
        [XmlElement("vertical")]
        public CT_BorderPr vertical { get; set; }
        [XmlElement("horizontal")]
        public CT_BorderPr horizontal { get; set; }
        [XmlAttribute("diagonalUp")]
        public bool diagonalUp { get; set; }
        /// <summary>
        /// diagonalUp is written only when this is true, and reading sets this flag when the
        /// attribute is present; diagonalDownSpecified governs diagonalDown in the same way.
        /// </summary>
        [XmlIgnore]
        public bool diagonalUpSpecified { get; set; }
        [XmlAttribute("diagonalDown")]
        public bool diagonalDown { get; set; }
        [XmlIgnore]
        public bool diagonalDownSpecified { get; set; }
        [XmlAttribute("outline")]
        [System.ComponentModel.DefaultValue(true)]
        public bool outline { get; set; }
    }
}
