namespace FarPoint.Excel
{
    /// <summary>
    /// Text rotation, with the values of MS-XLS TxO.rot.
    /// </summary>
    public enum DrawingTextRotation : byte
    {
        None = 0
    }
}
