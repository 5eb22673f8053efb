using FarPoint.Localization;

#pragma warning disable 1591
#pragma warning disable 1592

namespace FarPoint.Excel
{
    internal static class ResStrings 
    {
        public static LocalizationResourceManager R = new LocalizationResourceManager("ExceptionStrings", typeof(ResStrings).Assembly);
    }
}
