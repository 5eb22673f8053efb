/*
 * Holds a relationship id as its only attribute.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_RelId
    {
        /// <summary>
        /// Unlike the other attributes here, id is qualified with the relationships namespace.
        /// </summary>
        [XmlAttribute("id", Namespace="http://schemas.openxmlformats.org/officeDocument/2006/relationships", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string id { get; set; }
    }
}
