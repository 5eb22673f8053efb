/*
 * Maps the SpreadsheetML connections root element to an object for XmlSerializer, holding just the
 * list of connection entries.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlRoot("connections", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false), DesignerCategory("code"), CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), Serializable, DebuggerStepThrough]
    public class CT_Connections
    {
        private CT_Connection[] connectionField;

        /// <summary>
        /// Each array item is written as its own connection element directly under the root, with
        /// no wrapper; a null array writes an empty root.
        /// </summary>
        [XmlElement("connection")]
        public CT_Connection[] connection
        {
            get
            {
                return this.connectionField;
            }
            set
            {
                this.connectionField = value;
            }
        }
    }
}
