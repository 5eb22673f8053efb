namespace FarPoint.Excel
{
    /// <summary>
    /// Horizontal text alignment, with the values of MS-XLS TxO.hAlignment.
    /// </summary>
    public enum DrawingTextHorizontalAlignment : byte
    {
        Center = 2
    }
}
