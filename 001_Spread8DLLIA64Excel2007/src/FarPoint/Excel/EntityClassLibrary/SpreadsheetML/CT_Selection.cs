/*
 * Describes a selection by pane, active cell, the index of the active cell's range and the
 * selected ranges in sqref.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Selection
    {
        /// <summary>
        /// pane and sqref start at their DefaultValue, so when sqref is absent from the XML the
        /// object still holds A1, and writing A1 omits the attribute.
        /// </summary>
        public CT_Selection()
        {
            this.pane = ST_Pane.topLeft;
            this.sqref = "A1";
        }
        [XmlAttribute("pane")]
        [System.ComponentModel.DefaultValue(ST_Pane.topLeft)]
        public ST_Pane pane { get; set; }
        [XmlAttribute("activeCell")]
        public string activeCell { get; set; }
        /// <summary>
        /// activeCellId 0 matches the CLR default, so it is omitted at 0 and reads as 0 when
        /// absent.
        /// </summary>
        [XmlAttribute("activeCellId")]
        [System.ComponentModel.DefaultValue(typeof(uint), "0")]
        public uint activeCellId { get; set; }
        [XmlAttribute("sqref")]
        [System.ComponentModel.DefaultValue("A1")]
        public string sqref { get; set; }
    }
}
