using FarPoint.Localization;

#pragma warning disable 1591
#pragma warning disable 1592

    internal static class dy 
    {
        public static LocalizationResourceManager a = new LocalizationResourceManager("ExceptionStrings", typeof(dy).Assembly);
    }
