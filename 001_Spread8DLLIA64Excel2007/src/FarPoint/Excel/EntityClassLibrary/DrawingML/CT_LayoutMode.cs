/*
 * Holds a layout mode in the val attribute, with factor as the default. CT_ManualLayout uses it
 * for each of its position and size modes.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_LayoutMode
    {
        public CT_LayoutMode()
        {
            // Matching the DefaultValue means an absent attribute reads as factor and factor is
            // never written out. Only other modes appear in the XML.
            this.val = ST_LayoutMode.factor;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_LayoutMode.factor)]
        public ST_LayoutMode val { get; set; }
    }
}
