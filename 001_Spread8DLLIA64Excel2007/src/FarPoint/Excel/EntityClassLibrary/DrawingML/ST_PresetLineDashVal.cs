/*
 * Eleven dash patterns written by name. solid is the zero value, and each sys-prefixed member is a
 * separate value from dot, dash and dashDot.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public enum ST_PresetLineDashVal
    {
        solid,
        dot,
        dash,
        lgDash,
        dashDot,
        lgDashDot,
        lgDashDotDot,
        sysDash,
        sysDot,
        sysDashDot,
        sysDashDotDot
    }
}
