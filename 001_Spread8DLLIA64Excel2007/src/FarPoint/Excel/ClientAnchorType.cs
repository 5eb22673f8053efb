namespace FarPoint.Excel
{
    /// <summary>
    /// Where a drawing's client anchors live: a sheet, a chart, or a header/footer picture (MS-XLS 2.5.193 to 2.5.195).
    /// </summary>
    public enum ClientAnchorType
    {
        Sheet,
        Chart,
        HFPicture
    }
}
