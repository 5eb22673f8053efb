namespace FarPoint.Excel
{
    /// <summary>The shadow types of <see cref="ExcelShape.ShadowType"/> by their VML names (ST_ShadowType).</summary>
    public static class ExcelShapeShadowType
    {
        /// <summary>VML "single": the offset shadow (msoshadowOffset).</summary>
        public const MsoShadowType ssSingle = MsoShadowType.OUTER;
    }
}
