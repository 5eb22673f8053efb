/*
 * Holds the four 32-bit integers x, y, dx and dy of a CHART record, 16 bytes in all. They can be
 * filled from a BinaryReader or straight from a byte array. The array path returns the offset just
 * past what it read, so callers can chain the next structure. Writing is only possible through a
 * BinaryWriter, in the same x, y, dx, dy order.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class Chart : IBiff8StructureOptimizedSupport
    {
        int xField;

        public int x
        {
            get { return xField; }
            set { xField = value; }
        }

        int yField;

        public int y
        {
            get { return yField; }
            set { yField = value; }
        }



        int dxField;

        public int dx
        {
            get { return dxField; }
            set { dxField = value; }
        }

        int dyField;

        public int dy
        {
            get { return dyField; }
            set { dyField = value; }

        }
        public void Read(System.IO.BinaryReader reader)
        {
            this.xField = reader.ReadInt32();
            this.yField = reader.ReadInt32();
            this.dxField = reader.ReadInt32();
            this.dyField = reader.ReadInt32();
        }
        /// <summary>
        /// Each field is built little-endian from four bytes, so 10 00 00 00 gives 16. Starting at
        /// offset 4, the method returns 20.
        /// </summary>
        public int Read(byte[] buffer, int offset)
        {
            this.xField = (int)(((((buffer[offset++] | (buffer[offset++] << 8)) | (buffer[offset++] << 16)) | (buffer[offset++] << 24)) & 4294967295));
            this.yField = (int)(((((buffer[offset++] | (buffer[offset++] << 8)) | (buffer[offset++] << 16)) | (buffer[offset++] << 24)) & 4294967295));
            this.dxField = (int)(((((buffer[offset++] | (buffer[offset++] << 8)) | (buffer[offset++] << 16)) | (buffer[offset++] << 24)) & 4294967295));
            this.dyField = (int)(((((buffer[offset++] | (buffer[offset++] << 8)) | (buffer[offset++] << 16)) | (buffer[offset++] << 24)) & 4294967295));
            return offset;
        }

        /// <summary>
        /// The buffer overload always throws NotSupportedException; writing has to go through the
        /// BinaryWriter overload.
        /// </summary>
        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(this.xField);
            writer.Write(this.yField);
            writer.Write(this.dxField);
            writer.Write(this.dyField);
        }


        public BiffRec Type
        {
            get { return BiffRec.CHART; }
        }

        public int Size
        {
            // Fixed at 16 whatever the field values.
            get { return 4 + 4 + 4 + 4; }
        }
    }
}
