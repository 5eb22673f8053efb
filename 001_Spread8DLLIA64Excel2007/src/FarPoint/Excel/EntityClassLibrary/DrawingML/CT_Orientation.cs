/*
 * Holds an axis orientation attribute defaulting to minMax.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Orientation
    {
        /// <summary>
        /// Matches the DefaultValue, so a missing val reads as minMax and minMax itself is not
        /// written.
        /// </summary>
        public CT_Orientation()
        {
            this.val = ST_Orientation.minMax;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_Orientation.minMax)]
        public ST_Orientation val { get; set; }
    }
}
