/*
 * Holds the axis data of a series as one of five element kinds; the runtime type of Item picks the
 * name, so a CT_NumData is written as numLit and a CT_StrData as strLit.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_AxDataSource
    {
        [XmlElement("multiLvlStrRef", typeof(CT_MultiLvlStrRef))]
        [XmlElement("numRef", typeof(CT_NumRef))]
        [XmlElement("numLit", typeof(CT_NumData))]
        [XmlElement("strRef", typeof(CT_StrRef))]
        [XmlElement("strLit", typeof(CT_StrData))]
        public object Item { get; set; }
    }
}
