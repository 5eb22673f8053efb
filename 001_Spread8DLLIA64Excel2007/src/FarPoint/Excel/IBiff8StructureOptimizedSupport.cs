namespace FarPoint.Excel
{
    /// <summary>
    /// A BIFF8 structure that can also be read from a byte buffer; Read returns the offset after the structure.
    /// </summary>
    public interface IBiff8StructureOptimizedSupport : IBiff8Structure
    {
        int Read(byte[] buffer, int offset);

        int Write(byte[] buffer, int offset);
    }
}
