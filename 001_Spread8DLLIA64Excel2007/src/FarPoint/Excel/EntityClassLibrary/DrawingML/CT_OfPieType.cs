/*
 * Holds the of-pie type attribute, defaulting to pie.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_OfPieType
    {
        /// <summary>
        /// Setting pie here matches the DefaultValue, so a missing val reads as pie and pie itself
        /// is omitted on write.
        /// </summary>
        public CT_OfPieType()
        {
            this.val = ST_OfPieType.pie;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_OfPieType.pie)]
        public ST_OfPieType val { get; set; }
    }
}
