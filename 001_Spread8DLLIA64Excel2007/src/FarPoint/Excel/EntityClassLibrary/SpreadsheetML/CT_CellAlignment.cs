/*
 * Maps a cell's alignment element to nine optional attributes, none of which has a declared
 * default. Each is paired with an XmlIgnore Specified flag: the attribute is written only when its
 * flag is true, and reading sets the flag when the attribute appears.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_CellAlignment
    {
        [XmlAttribute("horizontal")]
        public ST_HorizontalAlignment horizontal { get; set; }
        /// <summary>
        /// Setting horizontal alone does not emit it; set this flag too. After reading, check the
        /// flag, because when it is unset horizontal simply holds its zero value.
        /// </summary>
        [XmlIgnore]
        public bool horizontalSpecified { get; set; }
        [XmlAttribute("vertical")]
        public ST_VerticalAlignment vertical { get; set; }
        [XmlIgnore]
        public bool verticalSpecified { get; set; }
        [XmlAttribute("textRotation")]
        public uint textRotation { get; set; }
        [XmlIgnore]
        public bool textRotationSpecified { get; set; }
        [XmlAttribute("wrapText")]
        public bool wrapText { get; set; }
        [XmlIgnore]
        public bool wrapTextSpecified { get; set; }
        [XmlAttribute("indent")]
        public uint indent { get; set; }
        [XmlIgnore]
        public bool indentSpecified { get; set; }
        /// <summary>
        /// Unlike indent, this is signed, so it can hold negative values.
        /// </summary>
        [XmlAttribute("relativeIndent")]
        public int relativeIndent { get; set; }
        [XmlIgnore]
        public bool relativeIndentSpecified { get; set; }
        [XmlAttribute("justifyLastLine")]
        public bool justifyLastLine { get; set; }
        [XmlIgnore]
        public bool justifyLastLineSpecified { get; set; }
        [XmlAttribute("shrinkToFit")]
        public bool shrinkToFit { get; set; }
        [XmlIgnore]
        public bool shrinkToFitSpecified { get; set; }
        [XmlAttribute("readingOrder")]
        public uint readingOrder { get; set; }
        [XmlIgnore]
        public bool readingOrderSpecified { get; set; }
    }
}
