/*
 * Holds a scatter style attribute defaulting to marker.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_ScatterStyle
    {
        /// <summary>
        /// Matching the DefaultValue, a missing val reads as marker and marker is omitted on write.
        /// </summary>
        public CT_ScatterStyle()
        {
            this.val = ST_ScatterStyle.marker;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_ScatterStyle.marker)]
        public ST_ScatterStyle val { get; set; }
    }
}
