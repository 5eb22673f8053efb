/*
 * Maps a chart number format's formatCode and sourceLinked attributes.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_NumFmt
    {
        [XmlAttribute("formatCode")]
        public string formatCode { get; set; }
        [XmlAttribute("sourceLinked")]
        public bool sourceLinked { get; set; }
        /// <summary>
        /// XmlSerializer writes sourceLinked only when this is true, and sets it true when reading
        /// finds the attribute.
        /// </summary>
        [XmlIgnore]
        public bool sourceLinkedSpecified { get; set; }
    }
}
