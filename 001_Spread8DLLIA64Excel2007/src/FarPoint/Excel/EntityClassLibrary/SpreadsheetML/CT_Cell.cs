/*
 * Holds one cell element's child elements and attributes, with t preset by the constructor to its
 * declared default. It also derives a zero-based column number by parsing the letters at the start
 * of r.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Cell
    {
        public CT_Cell()
        {
            this.t = ST_CellType.n;
        }
        [XmlElement("f")]
        public CT_CellFormula f { get; set; }
        [XmlElement("v")]
        public string v { get; set; }
        [XmlElement("is")]
        public CT_Rst @is { get; set; }
        [XmlAttribute("r")]
        public string r { get; set; }
        [XmlAttribute("s")]
        [System.ComponentModel.DefaultValue(typeof(uint), "0")]
        public uint s { get; set; }
        [XmlAttribute("t")]
        [System.ComponentModel.DefaultValue(ST_CellType.n)]
        public ST_CellType t { get; set; }
        /// <summary>Zero-based column of the cell reference <see cref="r"/>; -1 without one.</summary>
        [XmlIgnore]
        public int ColumnIndex
        {
            get
            {
                if (string.IsNullOrEmpty(this.r))
                    return -1;
                // Reads the leading letters as a base-26 number with A=1 through Z=26 and stops at
                // the first non-letter. For example, AB12 gives 1, then 1*26+2 = 28, and lowercase
                // ab12 gives the same total.
                int column = 0, i = 0;
                for (; i < this.r.Length && char.IsLetter(this.r[i]); i++)
                    column = column * 26 + (char.ToUpperInvariant(this.r[i]) - 'A' + 1);
                // With no leading letter (i stays 0), as in 12, the result is -1. Otherwise the
                // one-based total is lowered by one, so A maps to 0 and AB maps to 27.
                return i == 0 ? -1 : column - 1;
            }
        }
    }
}
