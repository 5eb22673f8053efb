/*
 * Holds an r element's children as one ordered array of typed values for XmlSerializer.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerStepThrough, DesignerCategory("code"), Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), CLSCompliant(false)]
    public class CT_R
    {
        private object[] itemsField;

        /// <summary>
        /// Each item's runtime type picks its element name, such as CT_Number written as n and
        /// CT_Index as x, and reading reverses this in document order; an item of any other type
        /// makes Serialize throw.
        /// </summary>
        [XmlElement("s", typeof(CT_String), IsNullable=false), XmlElement("b", typeof(CT_Boolean), IsNullable=false), XmlElement("e", typeof(CT_Error), IsNullable=false), XmlElement("d", typeof(CT_DateTime), IsNullable=false), XmlElement("x", typeof(CT_Index), IsNullable=false), XmlElement("m", typeof(CT_Missing), IsNullable=false), XmlElement("n", typeof(CT_Number), IsNullable=false)]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }
}
