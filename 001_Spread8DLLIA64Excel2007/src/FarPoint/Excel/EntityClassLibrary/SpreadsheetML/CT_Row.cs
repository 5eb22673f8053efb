/*
 * Holds one worksheet row: its cells as c elements and row attributes for index, spans, style,
 * height, visibility, outline level and collapse state.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Row
    {
        [XmlElement("c")]
        public CT_Cell[] c { get; set; }
        /// <summary>
        /// r is written only when rSpecified is true, so a row can leave its index out.
        /// </summary>
        [XmlAttribute("r")]
        public uint r { get; set; }
        [XmlIgnore]
        public bool rSpecified { get; set; }
        [XmlAttribute("spans")]
        public string spans { get; set; }
        /// <summary>
        /// Attributes whose DefaultValue equals the CLR default, such as s 0 or hidden false, are
        /// omitted at that value and read back correctly when absent, so no constructor is needed.
        /// </summary>
        [XmlAttribute("s")]
        [System.ComponentModel.DefaultValue(typeof(uint), "0")]
        public uint s { get; set; }
        [XmlAttribute("customFormat")]
        [System.ComponentModel.DefaultValue(false)]
        public bool customFormat { get; set; }
        /// <summary>
        /// ht is written only when htSpecified is true; with the flag set, a height of 0 still
        /// appears as ht="0".
        /// </summary>
        [XmlAttribute("ht")]
        public double ht { get; set; }
        [XmlIgnore]
        public bool htSpecified { get; set; }
        [XmlAttribute("hidden")]
        [System.ComponentModel.DefaultValue(false)]
        public bool hidden { get; set; }
        [XmlAttribute("customHeight")]
        [System.ComponentModel.DefaultValue(false)]
        public bool customHeight { get; set; }
        [XmlAttribute("outlineLevel")]
        [System.ComponentModel.DefaultValue(typeof(byte), "0")]
        public byte outlineLevel { get; set; }
        [XmlAttribute("collapsed")]
        [System.ComponentModel.DefaultValue(false)]
        public bool collapsed { get; set; }
    }
}
