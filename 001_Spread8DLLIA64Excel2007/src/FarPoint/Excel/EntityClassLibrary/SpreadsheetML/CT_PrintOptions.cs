/*
 * Holds five print flags for centering, headings and grid lines as optional boolean attributes.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_PrintOptions
    {
        /// <summary>
        /// gridLinesSet carries DefaultValue true, so it is omitted when true; setting it true here
        /// makes an absent attribute read back as true, while the other four flags default to false
        /// and need no setup.
        /// </summary>
        public CT_PrintOptions()
        {
            this.gridLinesSet = true;
        }
        [XmlAttribute("horizontalCentered")]
        [System.ComponentModel.DefaultValue(false)]
        public bool horizontalCentered { get; set; }
        [XmlAttribute("verticalCentered")]
        [System.ComponentModel.DefaultValue(false)]
        public bool verticalCentered { get; set; }
        [XmlAttribute("headings")]
        [System.ComponentModel.DefaultValue(false)]
        public bool headings { get; set; }
        [XmlAttribute("gridLines")]
        [System.ComponentModel.DefaultValue(false)]
        public bool gridLines { get; set; }
        [XmlAttribute("gridLinesSet")]
        [System.ComponentModel.DefaultValue(true)]
        public bool gridLinesSet { get; set; }
    }
}
