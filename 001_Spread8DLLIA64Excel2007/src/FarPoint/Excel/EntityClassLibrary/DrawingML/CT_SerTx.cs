/*
 * Series title source: Item is either a CT_StrRef, written as strRef, or a plain string, written
 * as v.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_SerTx
    {
        [XmlElement("strRef", typeof(CT_StrRef))]
        [XmlElement("v", typeof(string))]
        public object Item { get; set; }
    }
}
