/*
 * Lists one sheet entry by name, sheetId, visibility state and relationship id; sheetId is always
 * written, while a null name or id is left out.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Sheet
    {
        /// <summary>
        /// state starts visible to match its DefaultValue, so a missing state attribute reads back
        /// as visible and a visible sheet writes none.
        /// </summary>
        public CT_Sheet()
        {
            this.state = ST_SheetState.visible;
        }
        [XmlAttribute("name")]
        public string name { get; set; }
        [XmlAttribute("sheetId")]
        public uint sheetId { get; set; }
        [XmlAttribute("state")]
        [System.ComponentModel.DefaultValue(ST_SheetState.visible)]
        public ST_SheetState state { get; set; }
        [XmlAttribute("id", Namespace="http://schemas.openxmlformats.org/officeDocument/2006/relationships", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string id { get; set; }
    }
}
