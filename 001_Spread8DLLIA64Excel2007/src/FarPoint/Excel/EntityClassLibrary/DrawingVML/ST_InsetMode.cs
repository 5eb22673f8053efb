/*
 * Inset mode, auto or custom, serialized by name.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, XmlType(Namespace="urn:schemas-microsoft-com:office:office")]
    public enum ST_InsetMode
    {
        auto,
        custom
    }
}
