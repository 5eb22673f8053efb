/*
 * Fifteen materials written by name in the main namespace, with legacyMatte as the zero value.
 * softmetal is all lower case, and enum text is read case-sensitively.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public enum ST_PresetMaterialType
    {
        legacyMatte,
        legacyPlastic,
        legacyMetal,
        legacyWireframe,
        matte,
        plastic,
        metal,
        warmMatte,
        translucentPowder,
        powder,
        dkEdge,
        softEdge,
        clear,
        flat,
        softmetal
    }
}
