/*
 * Extends the VML true/false values with an empty string and capitalized True and False, so each
 * of those spellings also deserializes into a member.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public enum ST_TrueFalseBlank
    {
        t,
        f,
        [XmlEnum("true")] @true,
        [XmlEnum("false")] @false,
        [XmlEnum("")] Item,
        True,
        False
    }
}
