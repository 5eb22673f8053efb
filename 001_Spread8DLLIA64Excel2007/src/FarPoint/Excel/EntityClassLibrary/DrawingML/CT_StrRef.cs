/*
 * Pairs a formula string f with an optional cached copy of the strings it refers to.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_StrRef
    {
        /// <summary>
        /// f is written as element text, and a null f writes no f element.
        /// </summary>
        [XmlElement("f")]
        public string f { get; set; }
        [XmlElement("strCache")]
        public CT_StrData strCache { get; set; }
    }
}
