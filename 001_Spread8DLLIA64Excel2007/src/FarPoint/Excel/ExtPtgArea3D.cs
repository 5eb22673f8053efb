/*
 * Holds a 3-D area reference into another workbook as six 16-bit fields and moves them to and from
 * a BIFF8 stream. Read and Write walk the fields in the same order (first and last sheet index,
 * first and last row, first and last column), so a written structure reads back unchanged. Size
 * reports the fixed 12 bytes that this order takes.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// A reference to a range on sheets of an external workbook (MS-XLS 2.5.93).
    /// </summary>
    [CLSCompliant(false)]
    public class ExtPtgArea3D : IBiff8Structure
    {
        /// <summary>
        /// Sheet indexes are signed 16-bit values, while rows and columns are unsigned; this
        /// matches the ReadInt16 and ReadUInt16 calls in Read.
        /// </summary>
        private short firstSheet;
        private short lastSheet;
        private ushort firstRow;
        private ushort lastRow;
        private ushort firstCol;
        private ushort lastCol;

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

        public ushort rowFirst
        {
            get
            {
                return this.firstRow;
            }
            set
            {
                this.firstRow = value;
            }
        }

        public ushort rowLast
        {
            get
            {
                return this.lastRow;
            }
            set
            {
                this.lastRow = value;
            }
        }

        public ushort colFirst
        {
            get
            {
                return this.firstCol;
            }
            set
            {
                this.firstCol = value;
            }
        }

        public ushort colLast
        {
            get
            {
                return this.lastCol;
            }
            set
            {
                this.lastCol = value;
            }
        }

        /// <summary>
        /// BinaryReader reads little-endian, the byte order of BIFF8; reordering these lines would
        /// shift every field of the reference.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.itabFirst = reader.ReadInt16();
            this.itabLast = reader.ReadInt16();
            this.rowFirst = reader.ReadUInt16();
            this.rowLast = reader.ReadUInt16();
            this.colFirst = reader.ReadUInt16();
            this.colLast = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.itabFirst);
            writer.Write(this.itabLast);
            writer.Write(this.rowFirst);
            writer.Write(this.rowLast);
            writer.Write(this.colFirst);
            writer.Write(this.colLast);
        }

        /// <summary>
        /// Returns NOTAVAILABLE because this structure has no record type of its own.
        /// </summary>
        public BiffRec Type
        {
            get
            {
                return BiffRec.NOTAVAILABLE;
            }
        }

        /// <summary>
        /// 6 fields × 2 bytes = 12, exactly what Write emits.
        /// </summary>
        public int Size
        {
            get
            {
                return 12;
            }
        }
    }
}
