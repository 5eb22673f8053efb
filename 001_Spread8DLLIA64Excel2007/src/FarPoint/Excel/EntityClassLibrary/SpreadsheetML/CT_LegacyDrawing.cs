/*
 * Refers to a drawing only by a relationship id, written as a namespace-qualified attribute in the
 * relationships namespace; a null id is left out.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_LegacyDrawing
    {
        [XmlAttribute("id", Namespace="http://schemas.openxmlformats.org/officeDocument/2006/relationships", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string id { get; set; }
    }
}
