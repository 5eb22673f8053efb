namespace FarPoint.Excel
{
  /// <summary>
  /// An OfficeArt record or structure that knows its record type.
  /// </summary>
  public interface IOfficeDrawingStructure : IBiff8Structure
  {
    OfficeArtRecordType OfficeDrawingType { get; }
  }
}
