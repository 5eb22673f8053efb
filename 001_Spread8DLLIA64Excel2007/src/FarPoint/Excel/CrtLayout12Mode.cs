namespace FarPoint.Excel
{
    /// <summary>
    /// How a CrtLayout12 position or size is given (MS-XLS 2.5.32): automatic, as a factor of the default, or as an edge.
    /// </summary>
    public enum CrtLayout12Mode : short
    {
        L_MAUTO = 0,
        L_MFACTOR = 1,
        L_MEDGE = 2
    }
}
