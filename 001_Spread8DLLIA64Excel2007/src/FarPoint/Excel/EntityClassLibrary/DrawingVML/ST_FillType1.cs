/*
 * Stands for the ST_FillType schema type under another enum name; the six fill kinds serialize by
 * member name.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, XmlType(TypeName="ST_FillType", Namespace="urn:schemas-microsoft-com:vml")]
    public enum ST_FillType1
    {
        solid,
        gradient,
        gradientRadial,
        tile,
        pattern,
        frame
    }
}
