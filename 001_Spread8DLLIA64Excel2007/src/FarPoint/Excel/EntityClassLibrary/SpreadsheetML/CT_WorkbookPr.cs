/*
 * Maps workbook properties to XML attributes. XmlSerializer leaves date1904 and showObjects out on
 * write when they equal their defaults, false and all; the constructor also sets all.
 * defaultThemeVersion is written only when defaultThemeVersionSpecified is true, which the
 * serializer also sets on read, and unknown attributes are kept in anyattr.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_WorkbookPr
    {
        public CT_WorkbookPr()
        {
            this.showObjects = ST_Objects.all;
        }
        [XmlAttribute("date1904")]
        [System.ComponentModel.DefaultValue(false)]
        public bool date1904 { get; set; }
        [XmlAttribute("showObjects")]
        [System.ComponentModel.DefaultValue(ST_Objects.all)]
        public ST_Objects showObjects { get; set; }
        [XmlAttribute("codeName")]
        public string codeName { get; set; }
        [XmlAttribute("defaultThemeVersion")]
        public uint defaultThemeVersion { get; set; }
        [XmlIgnore]
        public bool defaultThemeVersionSpecified { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
