namespace FarPoint.Excel
{
  /// <summary>
  /// A formula token (MS-XLS 2.5.198).
  /// </summary>
  public interface IPtgStructure : IBiff8Structure
  {
  }
}
