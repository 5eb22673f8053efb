namespace FarPoint.Excel
{
  /// <summary>
  /// The data type of a token, bits 5 and 6 of its ptg byte (MS-XLS 2.5.198.2).
  /// </summary>
  public enum PtgDataType : byte
  {
    Reference = 1,
    Value = 2,
    Array = 3
  }
}
