/*
 * A series axis: the shared axis members from EG_AxShared plus optional tick label and tick mark
 * skip elements.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_SerAx : EG_AxShared
    {
        [XmlElement("tickLblSkip")]
        public CT_Skip tickLblSkip { get; set; }
        [XmlElement("tickMarkSkip")]
        public CT_Skip tickMarkSkip { get; set; }
    }
}
