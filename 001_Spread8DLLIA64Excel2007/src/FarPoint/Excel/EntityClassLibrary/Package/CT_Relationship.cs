/*
 * Describes one package relationship through its Id, Type and Target attributes, plus an optional
 * target mode.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.Package
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/package/2006/relationships")]
    public class CT_Relationship
    {
        [XmlAttribute("TargetMode")]
        public ST_TargetMode TargetMode { get; set; }
        /// <summary>
        /// TargetMode is written only when this is true, and reading sets it when the attribute is
        /// present.
        /// </summary>
        [XmlIgnore]
        public bool TargetModeSpecified { get; set; }
        [XmlAttribute("Target")]
        public string Target { get; set; }
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("Id")]
        public string Id { get; set; }
    }
}
