/*
 * Carries the two clientData flags of a spreadsheetDrawing anchor as XML attributes, both true
 * unless set otherwise.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    public class CT_AnchorClientData
    {
        /// <summary>
        /// Setting both flags to their DefaultValue means an absent attribute reads back as true
        /// and a true value is left out on write.
        /// </summary>
        public CT_AnchorClientData()
        {
            this.fLocksWithSheet = true;
            this.fPrintsWithSheet = true;
        }
        [XmlAttribute("fLocksWithSheet")]
        [System.ComponentModel.DefaultValue(true)]
        public bool fLocksWithSheet { get; set; }
        [XmlAttribute("fPrintsWithSheet")]
        [System.ComponentModel.DefaultValue(true)]
        public bool fPrintsWithSheet { get; set; }
    }
}
