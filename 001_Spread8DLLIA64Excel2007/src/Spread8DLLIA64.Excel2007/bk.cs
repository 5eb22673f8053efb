namespace FarPoint.Excel
{
    /// <summary>
    /// Text layout of a chart element: a() the vertical text kind, b() the indent.
    /// </summary>
    internal interface bk
    {
        TextVerticalType a();

        int b();
    }
}
