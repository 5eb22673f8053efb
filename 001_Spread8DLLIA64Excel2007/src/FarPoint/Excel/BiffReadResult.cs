namespace FarPoint.Excel
{
    /// <summary>
    /// The result of reading a BIFF8 Workbook stream (Biff8Reader): Done = read, NoSuchSheet = no such sheet, PasswordNeeded = the
    /// stream is encrypted (FILEPASS) and no password was given, WrongPassword = the password is wrong.
    /// </summary>
    internal enum BiffReadResult
    {
        Done = 0,
        NoSuchSheet = 1,
        PasswordNeeded = 4,
        WrongPassword = 5
    }
}
