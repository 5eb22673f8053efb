using FarPoint.Excel;

/// <summary>
/// Text orientation of a chart element or cell style: the vertical text kind and the indent or rotation.
/// </summary>
internal interface ITextOrientation
{
    TextVerticalType GetVerticalType();

    void SetVerticalType(TextVerticalType value);

    int GetRotation();

    void SetRotation(int value);
}
