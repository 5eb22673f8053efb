/*
 * Holds the ref attribute of a sheet's dimension element as a plain string.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable, DebuggerStepThrough, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DesignerCategory("code")]
    public class CT_SheetDimension
    {
        private string refField;

        /// <summary>
        /// The @ prefix is needed because ref is a C# keyword; the XML attribute name is ref. The
        /// serializer does not parse or check the string, and null omits the attribute.
        /// </summary>
        [XmlAttribute]
        public string @ref
        {
            get
            {
                return this.refField;
            }
            set
            {
                this.refField = value;
            }
        }
    }
}
