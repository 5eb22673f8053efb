/*
 * Angle choices; the numeric members use XmlEnum, so the XML text 30 reads as Item30 and writes
 * back as 30.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, XmlType(Namespace="urn:schemas-microsoft-com:office:office")]
    public enum ST_Angle
    {
        any,
        [XmlEnum("30")] Item30,
        [XmlEnum("45")] Item45,
        [XmlEnum("60")] Item60,
        [XmlEnum("90")] Item90,
        auto
    }
}
