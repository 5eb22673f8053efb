namespace FarPoint.Excel
{
  /// <summary>
  /// Escape codes of an escape segment (MSOPATHESCAPE, MS-ODRAW 2.4.20), kept as read.
  /// </summary>
  public enum MsoPathEscape : byte
  {
  }
}
