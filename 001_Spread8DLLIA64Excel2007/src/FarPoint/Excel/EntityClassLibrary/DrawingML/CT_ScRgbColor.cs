/*
 * A color given by r, g and b int attributes, all always written, plus transforms inherited from
 * EG_ColorTransform.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_ScRgbColor : EG_ColorTransform
    {
        [XmlAttribute("r")]
        public int r { get; set; }
        [XmlAttribute("g")]
        public int g { get; set; }
        [XmlAttribute("b")]
        public int b { get; set; }
    }
}
