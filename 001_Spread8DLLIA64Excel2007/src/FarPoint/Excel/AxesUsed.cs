/*
 * Holds the AXESUSED chart record, a single signed 16-bit count. The count can be read either from
 * a stream or from a byte array at an offset, but can only be written through the stream.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the AXESUSED BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class AxesUsed : IBiff8StructureOptimizedSupport
    {
        private short mcAxes;

        public short cAxes
        {
            get
            {
                return this.mcAxes;
            }
            set
            {
                this.mcAxes = value;
            }
        }

        #region IBiffStructure Members

        public void Read(BinaryReader reader)
        {
            this.mcAxes = reader.ReadInt16();
        }

        public void Write(BinaryWriter writer)
        {
            // The cast to ushort keeps the same 16 bits, so a negative count is written in two's
            // complement and reads back as the same short.
            writer.Write((ushort)this.mcAxes);
        }

        #endregion

        #region IBiff8StructureOptimizedSupport Members

        /// <summary>
        /// Assembles the value little-endian, low byte first, so the bytes 0x01 0x00 give 1.
        /// Returns the offset just past the two bytes so the caller can continue from there.
        /// </summary>
        public int Read(byte[] buffer, int offset)
        {
            this.mcAxes = (short)(buffer[offset++] |
                                    buffer[offset++] << 8);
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
                return BiffRec.AXESUSED;
            }
        }

        public int Size
        {
            get
            {
                return 0x02;
            }
        }

        #endregion
    }
}
