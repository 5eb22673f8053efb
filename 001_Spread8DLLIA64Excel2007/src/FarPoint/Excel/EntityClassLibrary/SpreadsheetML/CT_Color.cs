/*
 * Describes a color through auto, indexed, rgb or theme attributes plus a tint. auto, indexed and
 * theme are written only when their Specified flags are true. rgb is written as hexadecimal text
 * whenever the array is not null, and tint is written when it is not 0.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Color
    {
        [XmlAttribute("auto")]
        public bool auto { get; set; }
        [XmlIgnore]
        public bool autoSpecified { get; set; }
        [XmlAttribute("indexed")]
        public uint indexed { get; set; }
        [XmlIgnore]
        public bool indexedSpecified { get; set; }
        [XmlAttribute("rgb", DataType="hexBinary")]
        public byte[] rgb { get; set; }
        [XmlAttribute("theme")]
        public uint theme { get; set; }
        [XmlIgnore]
        public bool themeSpecified { get; set; }
        [XmlAttribute("tint")]
        [System.ComponentModel.DefaultValue(typeof(double), "0")]
        public double tint { get; set; }
    }
}
