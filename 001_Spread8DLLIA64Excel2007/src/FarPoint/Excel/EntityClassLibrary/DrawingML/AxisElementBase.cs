using System;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    /// <summary>
    /// The elements c:catAx, c:dateAx and c:valAx share (ECMA-376 Part 1, 21.2.2.25, 21.2.2.39, 21.2.2.226), as the chart
    /// writer fills them. The elements themselves stand in EG_AxShared; c:valAx keeps auto and lblOffset unserialized.
    /// </summary>
    [CLSCompliant(false)]
    public interface AxisElementBase
    {
        CT_UnsignedInt axId { get; set; }
        CT_Scaling scaling { get; set; }
        CT_Boolean delete { get; set; }
        CT_AxPos axPos { get; set; }
        CT_ChartLines majorGridlines { get; set; }
        CT_ChartLines minorGridlines { get; set; }
        CT_Title title { get; set; }
        CT_NumFmt numFmt { get; set; }
        CT_TickMark majorTickMark { get; set; }
        CT_TickMark minorTickMark { get; set; }
        CT_TickLblPos tickLblPos { get; set; }
        CT_ShapeProperties spPr { get; set; }
        CT_TextBody txPr { get; set; }
        CT_UnsignedInt crossAx { get; set; }
        object Item { get; set; }
        CT_Boolean auto { get; set; }
        CT_LblOffset lblOffset { get; set; }
    }
}
