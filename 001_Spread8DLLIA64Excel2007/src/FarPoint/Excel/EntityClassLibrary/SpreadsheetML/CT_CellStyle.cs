/*
 * Describes one named cell style. xfId has no flag and is always written, and name is written
 * whenever it is not null. The other four attributes have Specified flags, so each reaches the
 * output only when its flag is true. After reading, a false flag means that attribute was absent.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_CellStyle
    {
        [XmlAttribute("name")]
        public string name { get; set; }
        [XmlAttribute("xfId")]
        public uint xfId { get; set; }
        [XmlAttribute("builtinId")]
        public uint builtinId { get; set; }
        [XmlIgnore]
        public bool builtinIdSpecified { get; set; }
        [XmlAttribute("iLevel")]
        public uint iLevel { get; set; }
        [XmlIgnore]
        public bool iLevelSpecified { get; set; }
        [XmlAttribute("hidden")]
        public bool hidden { get; set; }
        [XmlIgnore]
        public bool hiddenSpecified { get; set; }
        [XmlAttribute("customBuiltin")]
        public bool customBuiltin { get; set; }
        [XmlIgnore]
        public bool customBuiltinSpecified { get; set; }
    }
}
