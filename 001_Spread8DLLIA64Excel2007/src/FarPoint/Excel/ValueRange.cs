/*
 * Holds the VALUERANGE chart record: five doubles followed by a 16-bit word whose bits 0 to 7
 * become eight byte-sized flag fields. Read unpacks them in that order, Write packs them back in
 * the same order, and Size reports the fixed 42 bytes. The properties are plain accessors with no
 * validation, so keeping each flag at 0 or 1 is up to the caller.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the VALUERANGE BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class ValueRange : IBiff8Structure
    {
        /// <summary>
        /// The five doubles are read and written as 8-byte IEEE 754 values, in the order min, max,
        /// major, minor, cross.
        /// </summary>
        private double mnumMin;
        private double mnumMax;
        private double mnumMajor;
        private double mnumMinor;
        private double mnumCross;
        private byte mfAutoMin;
        private byte mfAutoMax;
        private byte mfAutoMajor;
        private byte mfAutoMinor;
        private byte mfAutoCross;
        private byte mfLog;
        private byte mfReversed;
        private byte mfMaxCross;

        public double numMin
        {
            get
            {
                return this.mnumMin;
            }
            set
            {
                this.mnumMin = value;
            }
        }

        public double numMax
        {
            get
            {
                return this.mnumMax;
            }
            set
            {
                this.mnumMax = value;
            }
        }

        public double numMajor
        {
            get
            {
                return this.mnumMajor;
            }
            set
            {
                this.mnumMajor = value;
            }
        }

        public double numMinor
        {
            get
            {
                return this.mnumMinor;
            }
            set
            {
                this.mnumMinor = value;
            }
        }

        public double numCross
        {
            get
            {
                return this.mnumCross;
            }
            set
            {
                this.mnumCross = value;
            }
        }

        public byte fAutoMin
        {
            get
            {
                return this.mfAutoMin;
            }
            set
            {
                this.mfAutoMin = value;
            }
        }

        public byte fAutoMax
        {
            get
            {
                return this.mfAutoMax;
            }
            set
            {
                this.mfAutoMax = value;
            }
        }

        public byte fAutoMajor
        {
            get
            {
                return this.mfAutoMajor;
            }
            set
            {
                this.mfAutoMajor = value;
            }
        }

        public byte fAutoMinor
        {
            get
            {
                return this.mfAutoMinor;
            }
            set
            {
                this.mfAutoMinor = value;
            }
        }

        public byte fAutoCross
        {
            get
            {
                return this.mfAutoCross;
            }
            set
            {
                this.mfAutoCross = value;
            }
        }

        public byte fLog
        {
            get
            {
                return this.mfLog;
            }
            set
            {
                this.mfLog = value;
            }
        }

        public byte fReversed
        {
            get
            {
                return this.mfReversed;
            }
            set
            {
                this.mfReversed = value;
            }
        }

        public byte fMaxCross
        {
            get
            {
                return this.mfMaxCross;
            }
            set
            {
                this.mfMaxCross = value;
            }
        }

        #region IBiffStructure Members

        public void Read(BinaryReader reader)
        {
            this.mnumMin = reader.ReadDouble();
            this.mnumMax = reader.ReadDouble();
            this.mnumMajor = reader.ReadDouble();
            this.mnumMinor = reader.ReadDouble();
            this.mnumCross = reader.ReadDouble();

            // Each mask picks one bit, and the shift brings it down to 0 or 1. For example, a word
            // of 0x00A1 sets fAutoMin, fLog and fMaxCross to 1. Bits 8 to 15 are not kept.
            ushort wFlags = reader.ReadUInt16();
            this.mfAutoMin =(byte) ((wFlags & 0x0001) >> 0);
            this.mfAutoMax = (byte)((wFlags & 0x0002) >> 1);
            this.mfAutoMajor = (byte)((wFlags & 0x0004) >> 2);
            this.mfAutoMinor = (byte)((wFlags & 0x0008) >> 3);
            this.mfAutoCross = (byte)((wFlags & 0x0010) >> 4);
            this.mfLog = (byte)((wFlags & 0x0020) >> 5);
            this.mfReversed = (byte)((wFlags & 0x0040) >> 6);
            this.mfMaxCross = (byte)((wFlags & 0x0080) >> 7);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((double)this.mnumMin);
            writer.Write((double)this.mnumMax);
            writer.Write((double)this.mnumMajor);
            writer.Write((double)this.mnumMinor);
            writer.Write((double)this.mnumCross);
            // Packs the flags into bits 0 to 7 in the same order Read uses; fAutoMax and fReversed
            // set to 1 give 0x0042. With no masking, a flag above 1 would spill into a
            // neighbouring bit.
            int flags = this.mfAutoMin | (this.mfAutoMax << 1) | (this.mfAutoMajor << 2) |
                (this.mfAutoMinor << 3) | (this.mfAutoCross << 4) | (this.mfLog << 5) |
                (this.mfReversed << 6) | (this.mfMaxCross << 7);
            // The cast to short writes the low 16 bits. With every flag at 0 or 1, the value is at
            // most 0x00FF, so the upper byte is always 0.
            writer.Write((short)flags);
        }

        #endregion

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get
            {
                return BiffRec.VALUERANGE;
            }
        }

        public int Size
        {
            get
            {
                // Five 8-byte doubles plus the 2-byte flag word make 42 bytes, the same count Read
                // consumes and Write emits.
                return 0x2A;
            }
        }
        #endregion
    }
}
