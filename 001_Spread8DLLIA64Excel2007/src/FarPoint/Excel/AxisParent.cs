/*
 * Holds the AXISPARENT chart record: an axis index followed by four 32-bit position and size
 * values. Read keeps only the index and skips the 16 bytes after it. Write emits the index plus
 * whatever the internal write-only Left, Top, Width and Height setters stored, each 0 by default.
 * Both the stream reader and the byte-array reader consume 18 bytes, matching Size.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the AXISPARENT BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class AxisParent : IBiff8StructureOptimizedSupport
    {
        private short miAx = 0;
        /// <summary>
        /// Filled only through the internal setters and never by Read, so a record that was read
        /// and then written back carries 0 for all four values.
        /// </summary>
        private int mx = 0;
        private int my = 0;
        private int mdx = 0;
        private int mdy = 0;

        public short iax
        {
            get
            {
                return this.miAx;
            }
            set
            {
                this.miAx = value;
            }
        }

        internal int Left
        {
            set
            {
                this.mx = value;
            }
        }

        internal int Top
        {
            set
            {
                this.my = value;
            }
        }

        internal int Width
        {
            set
            {
                this.mdx = value;
            }
        }

        internal int Height
        {
            set
            {
                this.mdy = value;
            }
        }

        #region IBiffStructure Members

        public void Read(BinaryReader reader)
        {
            this.miAx = reader.ReadInt16();
            //  LayoutRange is not supported. (There is no property to support this)
            reader.ReadBytes(16);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.miAx);
            writer.Write(this.mx);
            writer.Write(this.my);
            writer.Write(this.mdx);
            writer.Write(this.mdy);
        }

        #endregion

        #region IBiff8StructureOptimizedSupport Members

        /// <summary>
        /// Consumes 18 bytes. The index is built little-endian from the bytes at offset and
        /// offset+1, but only the first byte advances offset; the following += 17 then covers the
        /// second index byte plus the 16 skipped bytes. Starting at offset 10, the method returns
        /// 28.
        /// </summary>
        public int Read(byte[] buffer, int offset)
        {
            this.miAx = (short)(buffer[offset++] |
                                    buffer[offset] << 8);

            offset += 17;
            return offset;
        }

        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get
            {
                return BiffRec.AXISPARENT;
            }
        }

        public int Size
        {
            get
            {
                return 0x12;
            }
        }
        #endregion
    }
}
