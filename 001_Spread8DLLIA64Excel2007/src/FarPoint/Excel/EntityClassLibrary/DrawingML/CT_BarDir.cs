/*
 * Holds the bar direction as the val attribute, defaulting to col.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_BarDir
    {
        /// <summary>
        /// Matches the DefaultValue, so col is omitted on write and a missing val reads as col.
        /// </summary>
        public CT_BarDir()
        {
            this.val = ST_BarDir.col;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_BarDir.col)]
        public ST_BarDir val { get; set; }
    }
}
