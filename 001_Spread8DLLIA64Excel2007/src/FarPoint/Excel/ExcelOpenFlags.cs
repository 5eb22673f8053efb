using System;

namespace FarPoint.Excel
{
    /// <summary>
    /// Options for opening a workbook.
    /// </summary>
    [Flags]
    public enum ExcelOpenFlags
    {
        NoFlagsSet = 0,
        DataOnly = 1,
        DocumentCachingOnly = 2
    }
}
