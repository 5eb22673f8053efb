/*
 * Maps a cell format entry of the SpreadsheetML stylesheet: ids into the number format, font,
 * fill, border and cell style lists, apply flags, and optional alignment and protection child
 * elements. Each uint id and each apply flag has a paired Specified property. XmlSerializer sets
 * that property on read when the attribute is present and writes the attribute only when it is
 * true, so setting a value without its flag drops it from the output. quotePrefix has no flag;
 * DefaultValue(false) leaves it out while it is false.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Xf
    {
        /// <summary>
        /// Shallow copy made by MemberwiseClone: alignment and protection stay shared with the
        /// original, so replace them with new objects before changing them on a clone.
        /// </summary>
        public CT_Xf Clone() { return (CT_Xf)this.MemberwiseClone(); }
        [XmlElement("alignment")]
        public CT_CellAlignment alignment { get; set; }
        [XmlElement("protection")]
        public CT_CellProtection protection { get; set; }
        [XmlAttribute("numFmtId")]
        public uint numFmtId { get; set; }
        [XmlIgnore]
        public bool numFmtIdSpecified { get; set; }
        [XmlAttribute("fontId")]
        public uint fontId { get; set; }
        [XmlIgnore]
        public bool fontIdSpecified { get; set; }
        [XmlAttribute("fillId")]
        public uint fillId { get; set; }
        [XmlIgnore]
        public bool fillIdSpecified { get; set; }
        [XmlAttribute("borderId")]
        public uint borderId { get; set; }
        [XmlIgnore]
        public bool borderIdSpecified { get; set; }
        [XmlAttribute("xfId")]
        public uint xfId { get; set; }
        [XmlIgnore]
        public bool xfIdSpecified { get; set; }
        [XmlAttribute("quotePrefix")]
        [System.ComponentModel.DefaultValue(false)]
        public bool quotePrefix { get; set; }
        [XmlAttribute("applyNumberFormat")]
        public bool applyNumberFormat { get; set; }
        [XmlIgnore]
        public bool applyNumberFormatSpecified { get; set; }
        [XmlAttribute("applyFont")]
        public bool applyFont { get; set; }
        [XmlIgnore]
        public bool applyFontSpecified { get; set; }
        [XmlAttribute("applyFill")]
        public bool applyFill { get; set; }
        [XmlIgnore]
        public bool applyFillSpecified { get; set; }
        [XmlAttribute("applyBorder")]
        public bool applyBorder { get; set; }
        [XmlIgnore]
        public bool applyBorderSpecified { get; set; }
        [XmlAttribute("applyAlignment")]
        public bool applyAlignment { get; set; }
        [XmlIgnore]
        public bool applyAlignmentSpecified { get; set; }
        [XmlAttribute("applyProtection")]
        public bool applyProtection { get; set; }
        [XmlIgnore]
        public bool applyProtectionSpecified { get; set; }
    }
}
