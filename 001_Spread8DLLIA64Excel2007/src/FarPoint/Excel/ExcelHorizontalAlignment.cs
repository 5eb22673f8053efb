namespace FarPoint.Excel
{
    /// <summary>The horizontal alignments of <see cref="IExcelXF.AlignHorz"/> (MS-XLS 2.5.93 HorzAlign).</summary>
    internal static class ExcelHorizontalAlignment
    {
        /// <summary>General: text left, numbers right.</summary>
        public const byte General = 0;
    }
}
