/*
 * Groups the gap width with separate formatting for the up bars and the down bars. Each part is
 * optional and is omitted when null.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_UpDownBars
    {
        [XmlElement("gapWidth")]
        public CT_GapAmount gapWidth { get; set; }
        [XmlElement("upBars")]
        public CT_UpDownBar upBars { get; set; }
        [XmlElement("downBars")]
        public CT_UpDownBar downBars { get; set; }
    }
}
