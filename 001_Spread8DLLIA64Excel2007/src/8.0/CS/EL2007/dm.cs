namespace FarPoint.Excel
{
    /// <summary>
    /// The result of reading a BIFF8 Workbook stream (ez): a = read, b = no such sheet, e = the stream is
    /// encrypted (FILEPASS) and no password was given, f = the password is wrong.
    /// </summary>
    internal enum dm
    {
        a = 0,
        b = 1,
        e = 4,
        f = 5
    }
}
