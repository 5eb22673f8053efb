/*
 * Holds how the chart displays blank cells, in the val attribute, with zero as the default.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_DispBlanksAs
    {
        public CT_DispBlanksAs()
        {
            // Matching the DefaultValue means an absent attribute reads as zero and a value of
            // zero is never written out. Any other enum value is written.
            this.val = ST_DispBlanksAs.zero;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_DispBlanksAs.zero)]
        public ST_DispBlanksAs val { get; set; }
    }
}
