using FarPoint.Localization;

#pragma warning disable 1591
#pragma warning disable 1592

    internal static class ExceptionStrings 
    {
        public static LocalizationResourceManager ResourceManager = new LocalizationResourceManager("ExceptionStrings", typeof(ExceptionStrings).Assembly);
    }
