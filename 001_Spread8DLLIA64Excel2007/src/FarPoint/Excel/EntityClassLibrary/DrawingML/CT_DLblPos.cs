/*
 * Wraps one data-label position value, which is read from and written to the element's val
 * attribute.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_DLblPos
    {
        [XmlAttribute("val")]
        public ST_DLblPos val { get; set; }
    }
}
