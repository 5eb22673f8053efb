/*
 * Root of a shared string table, serialized as an sst element: each si entry is a rich string,
 * with optional total and unique counts.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [XmlRoot("sst", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false)]
    public class CT_Sst
    {
        [XmlElement("si")]
        public CT_Rst[] si { get; set; }
        [XmlAttribute("count")]
        public uint count { get; set; }
        /// <summary>
        /// count and uniqueCount are each written only when their own Specified flag is true, so
        /// either can be left out alone.
        /// </summary>
        [XmlIgnore]
        public bool countSpecified { get; set; }
        [XmlAttribute("uniqueCount")]
        public uint uniqueCount { get; set; }
        [XmlIgnore]
        public bool uniqueCountSpecified { get; set; }
    }
}
