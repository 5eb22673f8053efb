/*
 * Holds one chart shape value, serialized as the val XML attribute and starting as box.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Shape
    {
        public CT_Shape()
        {
            this.val = ST_Shape.box;
        }
        /// <summary>
        /// DefaultValue matches the constructor's box, so XmlSerializer omits val while it stays
        /// box.
        /// </summary>
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_Shape.box)]
        public ST_Shape val { get; set; }
    }
}
