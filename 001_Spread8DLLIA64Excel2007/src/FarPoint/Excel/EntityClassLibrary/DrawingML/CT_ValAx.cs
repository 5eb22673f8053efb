/*
 * A value axis. The shared axis elements from EG_AxShared are written first, then crossBetween,
 * majorUnit, minorUnit and dispUnits. It also implements AxisElementBase, so code typed against
 * that interface can read and set auto and lblOffset on a value axis.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_ValAx : EG_AxShared, AxisElementBase
    {
        [XmlElement("crossBetween")]
        public CT_CrossBetween crossBetween { get; set; }
        [XmlElement("majorUnit")]
        public CT_AxisUnit majorUnit { get; set; }
        [XmlElement("minorUnit")]
        public CT_AxisUnit minorUnit { get; set; }
        [XmlElement("dispUnits")]
        public CT_DispUnits dispUnits { get; set; }

        // c:valAx has no c:auto or c:lblOffset: kept for the shared writer, not serialized
        private CT_Boolean autoField;
        /// <summary>
        /// Both fields are private and are reached only through explicit interface members, which
        /// XmlSerializer does not see. Values stored here are therefore lost in a write and read
        /// round trip.
        /// </summary>
        private CT_LblOffset lblOffsetField;
        CT_Boolean AxisElementBase.auto { get { return autoField; } set { autoField = value; } }
        CT_LblOffset AxisElementBase.lblOffset { get { return lblOffsetField; } set { lblOffsetField = value; } }
    }
}
