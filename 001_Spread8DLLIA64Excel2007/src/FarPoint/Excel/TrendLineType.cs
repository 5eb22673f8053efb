namespace FarPoint.Excel
{
    /// <summary>
    /// The kind of trend line of a series (MS-XLS 2.4.280 SerAuxTrend, regt).
    /// </summary>
    public enum TrendLineType : byte
    {
        Polynomial = 0x00,
        Exponential = 0x01,
        Logarithmic = 0x02,
        Power = 0x03,
        MovingAverage = 0x04
    }
}
