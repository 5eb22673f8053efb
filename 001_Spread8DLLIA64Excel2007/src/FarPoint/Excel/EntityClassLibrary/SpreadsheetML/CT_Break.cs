/*
 * Holds one break element's five attributes. Each defaults to 0 or false, which is the value a new
 * instance already holds, so no constructor is needed, and zero or false values are left out of
 * the output.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Break
    {
        [XmlAttribute("id")]
        [System.ComponentModel.DefaultValue(typeof(uint), "0")]
        public uint id { get; set; }
        [XmlAttribute("min")]
        [System.ComponentModel.DefaultValue(typeof(uint), "0")]
        public uint min { get; set; }
        [XmlAttribute("max")]
        [System.ComponentModel.DefaultValue(typeof(uint), "0")]
        public uint max { get; set; }
        [XmlAttribute("man")]
        [System.ComponentModel.DefaultValue(false)]
        public bool man { get; set; }
        [XmlAttribute("pt")]
        [System.ComponentModel.DefaultValue(false)]
        public bool pt { get; set; }
    }
}
