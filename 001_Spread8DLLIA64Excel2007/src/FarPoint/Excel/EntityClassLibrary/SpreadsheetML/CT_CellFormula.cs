/*
 * Holds a formula element: its text content goes to Value, and its attributes go to the other
 * properties. The constructor presets t to normal, matching its declared default, so a missing t
 * reads as normal and a normal value is not written. si is written only when siSpecified is true.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_CellFormula
    {
        public CT_CellFormula()
        {
            this.t = ST_CellFormulaType.normal;
        }
        [XmlText]
        public string Value { get; set; }
        [XmlAttribute("t")]
        [System.ComponentModel.DefaultValue(ST_CellFormulaType.normal)]
        public ST_CellFormulaType t { get; set; }
        [XmlAttribute("ref")]
        public string @ref { get; set; }
        [XmlAttribute("ca")]
        [System.ComponentModel.DefaultValue(false)]
        public bool ca { get; set; }
        [XmlAttribute("si")]
        public uint si { get; set; }
        [XmlIgnore]
        public bool siSpecified { get; set; }
    }
}
