using System;

namespace FarPoint.Excel
{
    /// <summary>
    /// Options for saving a workbook. The control passes its own save flags straight through,
    /// so NoFormulas has the value of the native SS_EXCELSAVEFLAG_NOFORMULAS.
    /// </summary>
    [Flags]
    public enum ExcelSaveFlags
    {
        NoFlagsSet = 0,
        NoFormulas = 1,
        DataOnly = 2,
        DocumentCaching = 4,
        AutoRowHeight = 8,
        UseOOXMLFormat = 16
    }
}
