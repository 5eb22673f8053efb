/*
 * Wraps a numeric data source that is either a reference or literal data.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_NumDataSource
    {
        /// <summary>
        /// The element name picks the type: numRef reads as CT_NumRef, numLit as CT_NumData.
        /// </summary>
        [XmlElement("numRef", typeof(CT_NumRef))]
        [XmlElement("numLit", typeof(CT_NumData))]
        public object Item { get; set; }
    }
}
