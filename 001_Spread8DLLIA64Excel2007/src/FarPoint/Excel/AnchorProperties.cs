namespace FarPoint.Excel
{
    /// <summary>
    /// How a shape follows the cells it is anchored to (fMove and fSize of OfficeArtClientAnchorSheet).
    /// </summary>
    public enum AnchorProperties
    {
        MOVE_AND_SIZE_WITH_CELLS,
        MOVE_BUT_NO_SIZE_WITH_CELLS,
        NO_MOVE_OR_SIZE_WITH_CELLS
    }
}
