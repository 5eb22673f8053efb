/*
 * Names fourteen chart element kinds, from delete to txPr. Each member is written as its own name,
 * and a field of this type starts at delete, the zero value.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public enum ItemsChoiceType2
    {
        delete,
        dLblPos,
        leaderLines,
        numFmt,
        separator,
        showBubbleSize,
        showCatName,
        showLeaderLines,
        showLegendKey,
        showPercent,
        showSerName,
        showVal,
        spPr,
        txPr
    }
}
