/*
 * Object kinds in their own namespace; XmlSerializer matches the text case-sensitively against
 * these exact names, so checkbox written in lower case is rejected when read.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, XmlType(Namespace="urn:schemas-microsoft-com:office:excel")]
    public enum ST_ObjectType
    {
        Button,
        Checkbox,
        Dialog,
        Drop,
        Edit,
        GBox,
        Label,
        LineA,
        List,
        Movie,
        Note,
        Pict,
        Radio,
        RectA,
        Scroll,
        Spin,
        Shape,
        Group,
        Rect
    }
}
