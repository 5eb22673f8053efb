/*
 * Target screen sizes for web publishing. XML values such as "800x600" begin with a digit and
 * cannot be C# identifiers, so each member has an Item prefix and an XmlEnum that holds the real
 * text; Item544x376 is the zero value.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public enum ST_TargetScreenSize
    {
        [XmlEnum("544x376")] Item544x376,
        [XmlEnum("640x480")] Item640x480,
        [XmlEnum("720x512")] Item720x512,
        [XmlEnum("800x600")] Item800x600,
        [XmlEnum("1024x768")] Item1024x768,
        [XmlEnum("1152x882")] Item1152x882,
        [XmlEnum("1152x900")] Item1152x900,
        [XmlEnum("1280x1024")] Item1280x1024,
        [XmlEnum("1600x1200")] Item1600x1200,
        [XmlEnum("1800x1440")] Item1800x1440,
        [XmlEnum("1920x1200")] Item1920x1200
    }
}
