/*
 * Holds a rectangular cell range as four unsigned 16-bit values: first row, last row, first column
 * and last column. They are read and written in that order as a fixed eight bytes.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class Ref8 : IBiff8Structure
    {
        private ushort firstRow;
        private ushort lastRow;
        private ushort firstColumn;
        private ushort lastColumn;

        public ushort rwFirst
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

        public ushort rwLast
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
                return this.firstColumn;
            }
            set
            {
                this.firstColumn = value;
            }
        }

        public ushort colLast
        {
            get
            {
                return this.lastColumn;
            }
            set
            {
                this.lastColumn = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            // Rows come before columns, and the stream holds no field tags, so Read and Write must
            // keep this same sequence.
            this.rwFirst = reader.ReadUInt16();
            this.rwLast = reader.ReadUInt16();
            this.colFirst = reader.ReadUInt16();
            this.colLast = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.rwFirst);
            writer.Write(this.rwLast);
            writer.Write(this.colFirst);
            writer.Write(this.colLast);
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
                // Four fields of two bytes each.
                return 8;
            }
        }
    }
}
