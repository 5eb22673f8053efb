/*
 * Declares a readable and writable MultiThreading switch on an implementer.
 */
namespace FarPoint.Excel
{
    public interface ISupportMultiThreading
    {
        bool MultiThreading { get; set; }
    }
}
