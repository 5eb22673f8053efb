/*
 * Holds a built-in display unit as the val attribute, defaulting to thousands.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_BuiltInUnit
    {
        /// <summary>
        /// Matches the DefaultValue, so thousands is omitted on write and a missing val reads as
        /// thousands.
        /// </summary>
        public CT_BuiltInUnit()
        {
            this.val = ST_BuiltInUnit.thousands;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_BuiltInUnit.thousands)]
        public ST_BuiltInUnit val { get; set; }
    }
}
