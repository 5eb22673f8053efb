/*
 * Holds a string cache: a point count plus the cached points, each a CT_StrVal carrying its own
 * index.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_StrData
    {
        [XmlElement("ptCount")]
        public CT_UnsignedInt ptCount { get; set; }
        /// <summary>
        /// ptCount is not computed from the length of this array, so changing one leaves the other
        /// as it was.
        /// </summary>
        [XmlElement("pt")]
        public CT_StrVal[] pt { get; set; }
    }
}
