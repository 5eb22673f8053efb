namespace FarPoint.Excel.Properties
{
    /// <summary>Checks of names read from a workbook.</summary>
    internal static class Validator
    {
        /// <summary>Whether the name is that of an installed font family.</summary>
        public static bool IsValidFontFamilyName(string name)
        {
            return ExcelFontUtility.IsFontInstalled(name);
        }
    }
}
