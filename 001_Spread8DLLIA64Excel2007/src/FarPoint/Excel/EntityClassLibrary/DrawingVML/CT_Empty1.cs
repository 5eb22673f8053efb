/*
 * Stands for the schema type CT_Empty; with no members it records only that the element was
 * present.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(TypeName="CT_Empty", Namespace="urn:schemas-microsoft-com:office:powerpoint")]
    public class CT_Empty1
    {
    }
}
