using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// XTI (MS-XLS 2.5.343): a SUPBOOK index and a range of sheets in that workbook.
    /// </summary>
    [CLSCompliant(false)]
    public class XTI : IBiff8Structure
    {
        public ushort iSupBook;
        /// <summary>First sheet; -1 for a reference to the workbook, -2 for a name of the workbook.</summary>
        public short itabFirst;
        public short itabLast;

        public void Read(BinaryReader reader)
        {
            this.iSupBook = reader.ReadUInt16();
            this.itabFirst = reader.ReadInt16();
            this.itabLast = reader.ReadInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.iSupBook);
            writer.Write(this.itabFirst);
            writer.Write(this.itabLast);
        }

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            get { return 6; }
        }
    }
}
