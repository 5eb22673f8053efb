/*
 * Describes linear gradient shading by angle and a scaled flag. Each of the two attributes is
 * optional and is controlled by its own Specified flag.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_LinearShadeProperties
    {
        /// <summary>
        /// ang and scaled are written only when their Specified flags are true. On reading, the
        /// serializer sets each flag when its attribute is present.
        /// </summary>
        [XmlAttribute("ang")]
        public int ang { get; set; }
        [XmlIgnore]
        public bool angSpecified { get; set; }
        [XmlAttribute("scaled")]
        public bool scaled { get; set; }
        [XmlIgnore]
        public bool scaledSpecified { get; set; }
    }
}
