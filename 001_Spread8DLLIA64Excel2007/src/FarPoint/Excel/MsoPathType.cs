namespace FarPoint.Excel
{
  /// <summary>
  /// Segment types of MSOPATHINFO (MSOPATHTYPE, MS-ODRAW 2.4.21).
  /// </summary>
  public enum MsoPathType : byte
  {
    Escape = 5,
    ClientEscape = 6
  }
}
