/*
 * Seventeen scheme colour slots in the main namespace, written by name. bg1 is the zero value, and
 * dk1, lt1, dk2 and lt2 are separate members from bg1, tx1, bg2 and tx2.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public enum ST_SchemeColorVal
    {
        bg1,
        tx1,
        bg2,
        tx2,
        accent1,
        accent2,
        accent3,
        accent4,
        accent5,
        accent6,
        hlink,
        folHlink,
        phClr,
        dk1,
        lt1,
        dk2,
        lt2
    }
}
