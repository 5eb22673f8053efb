/*
 * Editor groups in the WordprocessingML namespace; XmlSerializer matches these names
 * case-sensitively when reading.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
    public enum ST_EdGrp
    {
        none,
        everyone,
        administrators,
        contributors,
        editors,
        owners,
        current
    }
}
