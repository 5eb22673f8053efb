/*
 * Holds one chart sheet view: an optional extLst element plus four attributes. zoomScale defaults
 * to 100, and the constructor presets 100 so a missing attribute reads as 100 and a value of 100
 * is not written. workbookViewId has no default and is always written, 0 included.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_ChartsheetView
    {
        public CT_ChartsheetView()
        {
            this.zoomScale = (uint)100;
        }
        [XmlElement("extLst")]
        public CT_ExtensionList extLst { get; set; }
        [XmlAttribute("tabSelected")]
        [System.ComponentModel.DefaultValue(false)]
        public bool tabSelected { get; set; }
        [XmlAttribute("zoomScale")]
        [System.ComponentModel.DefaultValue(typeof(uint), "100")]
        public uint zoomScale { get; set; }
        [XmlAttribute("workbookViewId")]
        public uint workbookViewId { get; set; }
        [XmlAttribute("zoomToFit")]
        [System.ComponentModel.DefaultValue(false)]
        public bool zoomToFit { get; set; }
    }
}
