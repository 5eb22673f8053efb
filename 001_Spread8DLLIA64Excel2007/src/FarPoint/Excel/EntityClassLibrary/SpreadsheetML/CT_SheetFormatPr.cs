/*
 * Holds sheet-wide row and column format defaults: base and default column width, default row
 * height, height flags and outline levels.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_SheetFormatPr
    {
        /// <summary>
        /// baseColWidth starts at 8 to match its DefaultValue, so a width of 8 is omitted on write
        /// and an absent attribute reads back as 8 instead of 0.
        /// </summary>
        public CT_SheetFormatPr()
        {
            this.baseColWidth = (uint)8;
        }
        [XmlAttribute("baseColWidth")]
        [System.ComponentModel.DefaultValue(typeof(uint), "8")]
        public uint baseColWidth { get; set; }
        /// <summary>
        /// defaultColWidth is written only when defaultColWidthSpecified is true, so an unset width
        /// leaves no attribute.
        /// </summary>
        [XmlAttribute("defaultColWidth")]
        public double defaultColWidth { get; set; }
        [XmlIgnore]
        public bool defaultColWidthSpecified { get; set; }
        /// <summary>
        /// defaultRowHeight has neither a default nor a Specified flag, so it is always written,
        /// even as 0.
        /// </summary>
        [XmlAttribute("defaultRowHeight")]
        public double defaultRowHeight { get; set; }
        [XmlAttribute("customHeight")]
        [System.ComponentModel.DefaultValue(false)]
        public bool customHeight { get; set; }
        [XmlAttribute("zeroHeight")]
        [System.ComponentModel.DefaultValue(false)]
        public bool zeroHeight { get; set; }
        /// <summary>
        /// outlineLevelRow and outlineLevelCol are bytes defaulting to 0, omitted at 0 and read as
        /// 0 when absent.
        /// </summary>
        [XmlAttribute("outlineLevelRow")]
        [System.ComponentModel.DefaultValue(typeof(byte), "0")]
        public byte outlineLevelRow { get; set; }
        [XmlAttribute("outlineLevelCol")]
        [System.ComponentModel.DefaultValue(typeof(byte), "0")]
        public byte outlineLevelCol { get; set; }
    }
}
