/*
 * Holds the SHTPROPS chart record in 4 bytes: a 16-bit word whose bits 0 to 4 become five
 * byte-sized flag fields, one byte kept as mdBlank, and one reserved byte. The stream Read and the
 * byte-array Read decode the same layout, and both advance by 4. Only the stream Write exists; it
 * rebuilds the word from the flags and writes the reserved byte as 0.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the SHTPROPS BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class ShtProps : IBiff8StructureOptimizedSupport
    {
        private byte mfManSerAlloc;
        private byte mfPlotVisOnly;
        private byte mfNotSizeWith;
        private byte mfManPlotArea;
        private byte mfAlwaysAutoPlotArea;
        /// <summary>
        /// Holds a whole byte that is copied as read and written back unchanged, with no check on
        /// its value.
        /// </summary>
        private byte mmdBlank;

        public byte fManSerAlloc
        {
            get
            {
                return this.mfManSerAlloc;
            }
            set
            {
                this.mfManSerAlloc = value;
            }
        }

        public byte fPlotVisOnly
        {
            get
            {
                return this.mfPlotVisOnly;
            }
            set
            {
                this.mfPlotVisOnly = value;
            }
        }

        public byte fNotSizeWith
        {
            get
            {
                return this.mfNotSizeWith;
            }
            set
            {
                this.mfNotSizeWith = value;
            }
        }

        public byte fManPlotArea
        {
            get
            {
                return this.mfManPlotArea;
            }
            set
            {
                this.mfManPlotArea = value;
            }
        }

        public byte fAlwaysAutoPlotArea
        {
            get
            {
                return this.mfAlwaysAutoPlotArea;
            }
            set
            {
                this.mfAlwaysAutoPlotArea = value;
            }
        }

        public byte mdBlank
        {
            get
            {
                return this.mmdBlank;
            }
            set
            {
                this.mmdBlank = value;
            }
        }

        #region IBiffStructure Members

        public void Read(BinaryReader reader)
        {
            // Bits 5 to 15 of the word are not kept. For example, 0x0012 sets fPlotVisOnly and
            // fAlwaysAutoPlotArea to 1 and the other three flags to 0.
            ushort wFlags = reader.ReadUInt16();
            this.mfManSerAlloc = (byte)((wFlags & 0x0001) >> 0);
            this.mfPlotVisOnly = (byte)((wFlags & 0x0002) >> 1);
            this.mfNotSizeWith = (byte)((wFlags & 0x0004) >> 2);
            this.mfManPlotArea = (byte)((wFlags & 0x0008) >> 3);
            this.mfAlwaysAutoPlotArea = (byte)((wFlags & 0x0010) >> 4);
            this.mmdBlank = reader.ReadByte();
            // The reserved byte is read only to move the reader to the end of the record; its
            // value is discarded.
            byte nReserved = reader.ReadByte();
        }

        public void Write(BinaryWriter writer)
        {
            ushort wFlags = 0;
            // Flags are shifted without masking, so each must be 0 or 1 for the word to decode
            // back to the same values.
            wFlags |= (ushort)(this.mfManSerAlloc << 0);
            wFlags |= (ushort)(this.mfPlotVisOnly << 1);
            wFlags |= (ushort)(this.mfNotSizeWith << 2);
            wFlags |= (ushort)(this.mfManPlotArea << 3);
            wFlags |= (ushort)(this.mfAlwaysAutoPlotArea << 4);
            writer.Write((ushort)wFlags);
            writer.Write((byte)this.mmdBlank);
            writer.Write((byte)0);
        }

        #endregion

        #region IBiff8StructureOptimizedSupport Members

        public int Read(byte[] buffer, int offset)
        {
            // Builds the word little-endian from two bytes. Both increments run, so offset then
            // points at the mdBlank byte.
            ushort wFlags = (ushort)(buffer[offset++] |
                                    buffer[offset++] << 8);

            this.mfManSerAlloc = (byte)((wFlags & 0x0001) >> 0);
            this.mfPlotVisOnly = (byte)((wFlags & 0x0002) >> 1);
            this.mfNotSizeWith = (byte)((wFlags & 0x0004) >> 2);
            this.mfManPlotArea = (byte)((wFlags & 0x0008) >> 3);
            this.mfAlwaysAutoPlotArea = (byte)((wFlags & 0x0010) >> 4);
            this.mmdBlank = buffer[offset];
            offset += 2; // blank & reserved
            // Starting from offset 20, the method returns 24, matching the 4 bytes Size reports.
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
                return BiffRec.SHTPROPS;
            }
        }

        public int Size
        {
            get
            {
                return 0x04;
            }
        }
        #endregion
    }
}
