/*
 * A system colour: the named colour in val, an optional last value as bytes, and the colour
 * transform lists inherited from EG_ColorTransform.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_SystemColor : EG_ColorTransform
    {
        [XmlAttribute("val")]
        public ST_SystemColorVal val { get; set; }
        /// <summary>
        /// hexBinary makes XmlSerializer write the bytes as hex digits; for example, the bytes 0x1F
        /// and 0xA0 are written as 1FA0. A null array leaves the attribute out.
        /// </summary>
        [XmlAttribute("lastClr", DataType="hexBinary")]
        public byte[] lastClr { get; set; }
    }
}
