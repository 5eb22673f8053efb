namespace FarPoint.Excel
{
  /// <summary>
  /// Error values (MS-XLS 2.5.10).
  /// </summary>
  public enum BErr : byte
  {
    Null = 0x00,
    Div0 = 0x07,
    Value = 0x0F,
    Ref = 0x17,
    Name = 0x1D,
    Num = 0x24,
    NA = 0x2A,
    GettingData = 0x2B
  }
}
