/*
 * Holds a numeric data cache or literal: an optional format code, a point count and the points as
 * repeated pt elements.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_NumData
    {
        [XmlElement("formatCode")]
        public string formatCode { get; set; }
        /// <summary>
        /// Nothing in this class keeps ptCount in step with pt.Length.
        /// </summary>
        [XmlElement("ptCount")]
        public CT_UnsignedInt ptCount { get; set; }
        [XmlElement("pt")]
        public CT_NumVal[] pt { get; set; }
    }
}
