/*
 * Wraps one fill: XmlSerializer writes Item as patternFill or gradientFill by its runtime type
 * and, on read, picks the type from the element name.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Fill
    {
        [XmlElement("patternFill", typeof(CT_PatternFill))]
        [XmlElement("gradientFill", typeof(CT_GradientFill))]
        public object Item { get; set; }
    }
}
