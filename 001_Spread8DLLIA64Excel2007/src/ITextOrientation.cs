using FarPoint.Excel;

/// <summary>
/// Text orientation of a chart element or cell style: the vertical text kind (a) and the indent or rotation (b).
/// </summary>
internal interface ITextOrientation
{
    TextVerticalType a();

    void a(TextVerticalType value);

    int b();

    void a(int value);
}
