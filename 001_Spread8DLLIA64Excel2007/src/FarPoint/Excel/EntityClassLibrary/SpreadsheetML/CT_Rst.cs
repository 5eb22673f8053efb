/*
 * Holds a rich string: plain text t, formatted runs r, phonetic runs rPh and phonetic properties,
 * written in that order; a null member or empty array writes nothing.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Rst
    {
        [XmlElement("t")]
        public CT_XStringElement t { get; set; }
        [XmlElement("r")]
        public CT_RElt[] r { get; set; }
        [XmlElement("rPh")]
        public CT_PhoneticRun[] rPh { get; set; }
        [XmlElement("phoneticPr")]
        public CT_PhoneticPr phoneticPr { get; set; }
    }
}
