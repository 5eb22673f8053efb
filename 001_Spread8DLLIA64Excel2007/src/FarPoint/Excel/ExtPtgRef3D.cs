/*
 * Holds a single-cell 3-D reference into another workbook as a sheet range plus one row and one
 * column, and serialises it in that field order. Read and Write must keep the same order for a
 * round trip to succeed.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// A reference to a cell on sheets of an external workbook (MS-XLS 2.5.96).
    /// </summary>
    [CLSCompliant(false)]
    public class ExtPtgRef3D : IBiff8Structure
    {
        private short firstSheet;
        private short lastSheet;
        private ushort rowIndex;
        private ushort colIndex;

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

        public ushort row
        {
            get
            {
                return this.rowIndex;
            }
            set
            {
                this.rowIndex = value;
            }
        }

        public ushort col
        {
            get
            {
                return this.colIndex;
            }
            set
            {
                this.colIndex = value;
            }
        }

        /// <summary>
        /// Two signed sheet indexes are followed by two unsigned cell indexes, 4 × 2 bytes, read
        /// little-endian as BinaryReader always does.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.itabFirst = reader.ReadInt16();
            this.itabLast = reader.ReadInt16();
            this.row = reader.ReadUInt16();
            this.col = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.itabFirst);
            writer.Write(this.itabLast);
            writer.Write(this.row);
            writer.Write(this.col);
        }

        /// <summary>
        /// Returns NOTAVAILABLE because the structure has no record type of its own.
        /// </summary>
        public BiffRec Type
        {
            get
            {
                return BiffRec.NOTAVAILABLE;
            }
        }

        /// <summary>
        /// 2 + 2 + 2 + 2 = 8 bytes; there is no last row or column, so this is 4 bytes shorter than
        /// the area form.
        /// </summary>
        public int Size
        {
            get
            {
                return 8;
            }
        }
    }
}
