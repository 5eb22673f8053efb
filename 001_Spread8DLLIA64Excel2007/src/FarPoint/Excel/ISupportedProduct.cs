namespace FarPoint.Excel
{
    /// <summary>
    /// Implemented by readers and writers that tell which product they belong to.
    /// </summary>
    public interface ISupportedProduct
    {
        SupportedProduct Product { get; }
    }
}
