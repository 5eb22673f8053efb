namespace FarPoint.Excel
{
    /// <summary>
    /// Shared feature types of FEATHDR and FEAT records (MS-XLS 2.5.237).
    /// </summary>
    public enum SharedFeatureType : ushort
    {
        ISFPROTECTION = 0x0002,
        ISFFEC2 = 0x0003,
        ISFFACTOID = 0x0004,
        ISFLIST = 0x0005
    }
}
