/*
 * Models a date axis. The shared axis elements come from EG_AxShared, and this class adds the auto
 * flag, the label offset and the base, major and minor unit settings.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    /// <summary>
    /// AxisElementBase follows a base class in the list, so by C# rules it must be an interface
    /// that this type implements.
    /// </summary>
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_DateAx : EG_AxShared, AxisElementBase
    {
        [XmlElement("auto")]
        public CT_Boolean auto { get; set; }
        [XmlElement("lblOffset")]
        public CT_LblOffset lblOffset { get; set; }
        [XmlElement("baseTimeUnit")]
        public CT_TimeUnit baseTimeUnit { get; set; }
        /// <summary>
        /// Each step is split across two elements, a numeric size in majorUnit or minorUnit and a
        /// time unit in the matching TimeUnit element. Set them as a pair.
        /// </summary>
        [XmlElement("majorUnit")]
        public CT_AxisUnit majorUnit { get; set; }
        [XmlElement("majorTimeUnit")]
        public CT_TimeUnit majorTimeUnit { get; set; }
        [XmlElement("minorUnit")]
        public CT_AxisUnit minorUnit { get; set; }
        [XmlElement("minorTimeUnit")]
        public CT_TimeUnit minorTimeUnit { get; set; }
    }
}
