/*
 * A base class that gives every colour element a set of repeatable transform lists. Each array is
 * written as a run of child elements with the same name.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    /// <summary>The colour transforms of every colour element (ECMA-376 Part 1, EG_ColorTransform).</summary>
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public abstract class EG_ColorTransform
    {
        /// <summary>
        /// Transforms are grouped by kind rather than kept in input order. On write, all tint
        /// elements come first, then shade, then alpha and so on, so input shade, tint, shade is
        /// written as tint, shade, shade.
        /// </summary>
        [XmlElement("tint")]
        public CT_PositiveFixedPercentage[] tint { get; set; }
        [XmlElement("shade")]
        public CT_PositiveFixedPercentage[] shade { get; set; }
        [XmlElement("alpha")]
        public CT_PositiveFixedPercentage[] alpha { get; set; }
        /// <summary>
        /// hue, hueOff and hueMod use three different types, so a value for one of them cannot be
        /// assigned to another.
        /// </summary>
        [XmlElement("hue")]
        public CT_PositiveFixedAngle[] hue { get; set; }
        [XmlElement("hueOff")]
        public CT_Angle[] hueOff { get; set; }
        [XmlElement("hueMod")]
        public CT_PositivePercentage[] hueMod { get; set; }
        /// <summary>
        /// sat, lum and their Off and Mod forms all use CT_Percentage, so their values can be moved
        /// between them without conversion.
        /// </summary>
        [XmlElement("sat")]
        public CT_Percentage[] sat { get; set; }
        [XmlElement("satOff")]
        public CT_Percentage[] satOff { get; set; }
        [XmlElement("satMod")]
        public CT_Percentage[] satMod { get; set; }
        [XmlElement("lum")]
        public CT_Percentage[] lum { get; set; }
        [XmlElement("lumOff")]
        public CT_Percentage[] lumOff { get; set; }
        [XmlElement("lumMod")]
        public CT_Percentage[] lumMod { get; set; }
    }
}
