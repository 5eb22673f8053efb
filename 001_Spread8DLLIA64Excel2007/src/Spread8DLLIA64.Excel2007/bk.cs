using FarPoint.Excel;

/// <summary>
/// Text layout of a chart element: the vertical text kind (a) and the indent or rotation (b).
/// </summary>
internal interface bk
{
    TextVerticalType a();

    void a(TextVerticalType value);

    int b();

    void a(int value);
}
