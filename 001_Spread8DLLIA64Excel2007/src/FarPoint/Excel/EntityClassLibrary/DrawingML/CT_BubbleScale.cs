/*
 * Holds the bubble scale as an unsigned val attribute, defaulting to 100.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_BubbleScale
    {
        /// <summary>
        /// Matches the DefaultValue, so 100 is not written and a missing val reads back as 100.
        /// </summary>
        public CT_BubbleScale()
        {
            this.val = (uint)100;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(typeof(uint), "100")]
        public uint val { get; set; }
    }
}
