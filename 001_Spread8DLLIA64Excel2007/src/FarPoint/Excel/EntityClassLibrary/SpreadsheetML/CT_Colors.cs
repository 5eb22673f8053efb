/*
 * Holds two wrapped color lists: indexedColors of rgbColor items and mruColors of color items. A
 * null array writes no wrapper element, and items never carry a nil marker.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Colors
    {
        [XmlArray("indexedColors")]
        [XmlArrayItem("rgbColor", IsNullable=false)]
        public CT_RgbColor[] indexedColors { get; set; }
        [XmlArray("mruColors")]
        [XmlArrayItem("color", IsNullable=false)]
        public CT_Color[] mruColors { get; set; }
    }
}
