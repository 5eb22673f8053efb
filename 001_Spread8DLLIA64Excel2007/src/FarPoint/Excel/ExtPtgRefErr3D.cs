/*
 * Keeps only the sheet range of an invalid external cell reference; the remaining four bytes of
 * the 8-byte structure are skipped on read and written as zero.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// An invalid reference to a cell on sheets of an external workbook (MS-XLS 2.5.97).
    /// </summary>
    public class ExtPtgRefErr3D : IBiff8Structure
    {
        private short firstSheet;
        private short lastSheet;

        public short itabFirst
        {
            get
            {
                return this.firstSheet;
            }
            set
            {
                this.firstSheet = value;
            }
        }

        public short itabLast
        {
            get
            {
                return this.lastSheet;
            }
            set
            {
                this.lastSheet = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            this.itabFirst = reader.ReadInt16();
            this.itabLast = reader.ReadInt16();
            // Discards the 4 bytes that follow the sheet indexes, so whatever they held is lost
            // and a rewrite emits zeros.
            reader.ReadInt32();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.itabFirst);
            writer.Write(this.itabLast);
            // The literal 0 is an int, so this writes 4 bytes, bringing the total to the 8 that
            // Size reports.
            writer.Write(0);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.NOTAVAILABLE;
            }
        }

        public int Size
        {
            get
            {
                return 8;
            }
        }
    }
}
