/*
 * Holds a chart overlap value as a signed byte attribute.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Overlap
    {
        /// <summary>
        /// A val of 0 is omitted on write; values outside -128 to 127 cannot be read.
        /// </summary>
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(typeof(sbyte), "0")]
        public sbyte val { get; set; }
    }
}
