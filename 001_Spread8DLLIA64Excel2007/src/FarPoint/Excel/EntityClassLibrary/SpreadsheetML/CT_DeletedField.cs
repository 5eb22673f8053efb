/*
 * Holds one name attribute for an element of this schema type, read and written by XmlSerializer.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [DesignerCategory("code"), CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, Serializable]
    public class CT_DeletedField
    {
        private string nameField;

        /// <summary>
        /// Written as a name attribute only when non-null; a missing attribute leaves the property
        /// null after reading.
        /// </summary>
        [XmlAttribute]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }
}
