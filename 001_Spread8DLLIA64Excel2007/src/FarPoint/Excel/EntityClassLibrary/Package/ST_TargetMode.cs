/*
 * Relationship target mode, serialized under the member names External and Internal.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.Package
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/package/2006/relationships")]
    public enum ST_TargetMode
    {
        External,
        Internal
    }
}
