/*
 * Holds one val attribute for a chart element, and that value defaults to area.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_SizeRepresents
    {
        public CT_SizeRepresents()
        {
            // A missing val attribute reads back as area. DefaultValue also stops XmlSerializer
            // from writing val while it still equals area.
            this.val = ST_SizeRepresents.area;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_SizeRepresents.area)]
        public ST_SizeRepresents val { get; set; }
    }
}
