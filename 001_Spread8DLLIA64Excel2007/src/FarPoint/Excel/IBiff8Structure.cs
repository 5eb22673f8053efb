using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// A BIFF8 record body or a structure inside one.
    /// </summary>
    public interface IBiff8Structure
    {
        void Read(BinaryReader reader);

        void Write(BinaryWriter writer);

        BiffRec Type { get; }

        int Size { get; }
    }
}
