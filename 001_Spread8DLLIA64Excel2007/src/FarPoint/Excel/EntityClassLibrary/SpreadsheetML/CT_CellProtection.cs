/*
 * Cell protection element with locked and hidden attributes, each written only when its Specified
 * flag is true; reading sets the flag when the attribute is present.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_CellProtection
    {
        [XmlAttribute("locked")]
        public bool locked { get; set; }
        [XmlIgnore]
        public bool lockedSpecified { get; set; }
        [XmlAttribute("hidden")]
        public bool hidden { get; set; }
        [XmlIgnore]
        public bool hiddenSpecified { get; set; }
    }
}
