/*
 * Maps a category axis: the members it shares with other axes come from EG_AxShared, and this
 * class adds the category-only elements. Its auto and lblOffset properties fill the
 * AxisElementBase members of those names.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_CatAx : EG_AxShared, AxisElementBase
    {
        [XmlElement("auto")]
        public CT_Boolean auto { get; set; }
        [XmlElement("lblAlgn")]
        public CT_LblAlgn lblAlgn { get; set; }
        [XmlElement("lblOffset")]
        public CT_LblOffset lblOffset { get; set; }
        [XmlElement("tickLblSkip")]
        public CT_Skip tickLblSkip { get; set; }
        [XmlElement("tickMarkSkip")]
        public CT_Skip tickMarkSkip { get; set; }
        [XmlElement("noMultiLvlLbl")]
        public CT_Boolean noMultiLvlLbl { get; set; }
    }
}
