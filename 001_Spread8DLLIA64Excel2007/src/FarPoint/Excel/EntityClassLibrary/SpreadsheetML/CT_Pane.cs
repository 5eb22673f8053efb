/*
 * Describes a pane by its split offsets, its top-left visible cell, the active pane and the pane
 * state.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Pane
    {
        /// <summary>
        /// Sets activePane and state to their DefaultValue values, so an attribute omitted on write
        /// reads back as the same value.
        /// </summary>
        public CT_Pane()
        {
            this.activePane = ST_Pane.topLeft;
            this.state = ST_PaneState.split;
        }
        /// <summary>
        /// xSplit and ySplit are written only when their Specified flags are true, so an explicit 0
        /// can still be stored while an unset split is left out.
        /// </summary>
        [XmlAttribute("xSplit")]
        public double xSplit { get; set; }
        [XmlIgnore]
        public bool xSplitSpecified { get; set; }
        [XmlAttribute("ySplit")]
        public double ySplit { get; set; }
        [XmlIgnore]
        public bool ySplitSpecified { get; set; }
        [XmlAttribute("topLeftCell")]
        public string topLeftCell { get; set; }
        [XmlAttribute("activePane")]
        [System.ComponentModel.DefaultValue(ST_Pane.topLeft)]
        public ST_Pane activePane { get; set; }
        [XmlAttribute("state")]
        [System.ComponentModel.DefaultValue(ST_PaneState.split)]
        public ST_PaneState state { get; set; }
    }
}
