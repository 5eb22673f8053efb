namespace FarPoint.Excel
{
    /// <summary>
    /// Vertical text alignment, with the values of MS-XLS TxO.vAlignment.
    /// </summary>
    public enum DrawingTextVerticalAlignment : byte
    {
        Middle = 2
    }
}
