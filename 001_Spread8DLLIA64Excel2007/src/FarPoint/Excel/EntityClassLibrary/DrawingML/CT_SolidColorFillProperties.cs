/*
 * Models a solid fill whose colour comes as one of six colour child elements, and each has its own
 * property that may be null.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_SolidColorFillProperties
    {
        /// <summary>
        /// Nothing links these properties. XmlSerializer writes every one that is not null, in
        /// declaration order, so setting two writes two colour elements.
        /// </summary>
        [XmlElement("scrgbClr")]
        public CT_ScRgbColor scrgbClr { get; set; }
        [XmlElement("srgbClr")]
        public CT_SRgbColor srgbClr { get; set; }
        [XmlElement("hslClr")]
        public CT_HslColor hslClr { get; set; }
        [XmlElement("sysClr")]
        public CT_SystemColor sysClr { get; set; }
        [XmlElement("schemeClr")]
        public CT_SchemeColor schemeClr { get; set; }
        [XmlElement("prstClr")]
        public CT_PresetColor prstClr { get; set; }
    }
}
