/*
 * Describes one column range from min to max, with a shared width, style and flags. min and max
 * have no default and are always written. The remaining attributes default to 0 or false, which a
 * new instance already holds, so no constructor is needed.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Col
    {
        [XmlAttribute("min")]
        public uint min { get; set; }
        [XmlAttribute("max")]
        public uint max { get; set; }
        [XmlAttribute("width")]
        public double width { get; set; }
        /// <summary>
        /// width is written only when this is true. After reading, false means there was no width
        /// attribute, not a width of 0.
        /// </summary>
        [XmlIgnore]
        public bool widthSpecified { get; set; }
        [XmlAttribute("style")]
        [System.ComponentModel.DefaultValue(typeof(uint), "0")]
        public uint style { get; set; }
        [XmlAttribute("hidden")]
        [System.ComponentModel.DefaultValue(false)]
        public bool hidden { get; set; }
        [XmlAttribute("bestFit")]
        [System.ComponentModel.DefaultValue(false)]
        public bool bestFit { get; set; }
        [XmlAttribute("customWidth")]
        [System.ComponentModel.DefaultValue(false)]
        public bool customWidth { get; set; }
        /// <summary>
        /// A byte, so values above 255 cannot be held; 0 is the default and is not written.
        /// </summary>
        [XmlAttribute("outlineLevel")]
        [System.ComponentModel.DefaultValue(typeof(byte), "0")]
        public byte outlineLevel { get; set; }
        [XmlAttribute("collapsed")]
        [System.ComponentModel.DefaultValue(false)]
        public bool collapsed { get; set; }
    }
}
