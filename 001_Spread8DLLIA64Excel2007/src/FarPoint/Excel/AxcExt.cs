/*
 * Holds the AXCEXT chart record as sixteen fields that Read and Write move to and from a stream in
 * one fixed order. Eight 16-bit values come first, three of them cast to and from DateUnit. Then
 * comes a single 16-bit word whose low eight bits are unpacked into the eight byte-sized flag
 * fields, one bit each. Write mirrors Read step for step, so a read-then-write round trip keeps
 * the eight values and the low eight flag bits. Bits 8 to 15 of the flag word are dropped on read
 * and written as 0. The properties only get and set the fields, with no checks.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the AXCEXT BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class AxcExt : IBiff8Structure
    {
        private ushort mcatMin;
        private ushort mcatMax;
        private ushort mcatMajor;
        /// <summary>
        /// Kept as DateUnit but read and written as a raw 16-bit number, so a value with no named
        /// DateUnit member still passes through unchanged.
        /// </summary>
        private DateUnit mduMajor;
        private ushort mcatMinor;
        private DateUnit mduMinor;
        private DateUnit mduBase;
        private ushort mcatCrossDate;
        /// <summary>
        /// After Read each flag field holds 0 or 1. Write shifts it into place without masking, so
        /// a value of 2 or more would also set a higher bit of the flag word.
        /// </summary>
        private byte mfAutoMin;
        private byte mfAutoMax;
        private byte mfAutoMajor;
        private byte mfAutoMinor;
        private byte mfDateAxis;
        private byte mfAutoBase;
        private byte mfAutoCross;
        private byte mfAutoDate;

        public ushort catMin
        {
            get
            {
                return this.mcatMin;
            }
            set
            {
                this.mcatMin = value;
            }
        }

        public ushort catMax
        {
            get
            {
                return this.mcatMax;
            }
            set
            {
                this.mcatMax = value;
            }
        }

        public ushort catMajor
        {
            get
            {
                return this.mcatMajor;
            }
            set
            {
                this.mcatMajor = value;
            }
        }

        public DateUnit duMajor
        {
            get
            {
                return this.mduMajor;
            }
            set
            {
                this.mduMajor = value;
            }
        }

        public ushort catMinor
        {
            get
            {
                return this.mcatMinor;
            }
            set
            {
                this.mcatMinor = value;
            }
        }

        public DateUnit duMinor
        {
            get
            {
                return this.mduMinor;
            }
            set
            {
                this.mduMinor = value;
            }
        }

        public DateUnit duBase
        {
            get
            {
                return this.mduBase;
            }
            set
            {
                this.mduBase = value;
            }
        }

        public ushort catCrossDate
        {
            get
            {
                return this.mcatCrossDate;
            }
            set
            {
                this.mcatCrossDate = value;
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

        public byte fDateAxis
        {
            get
            {
                return this.mfDateAxis;
            }
            set
            {
                this.mfDateAxis = value;
            }
        }

        public byte fAutoBase
        {
            get
            {
                return this.mfAutoBase;
            }
            set
            {
                this.mfAutoBase = value;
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

        public byte fAutoDate
        {
            get
            {
                return this.mfAutoDate;
            }
            set
            {
                this.mfAutoDate = value;
            }
        }

        #region IBiffStructure Members

        /// <summary>
        /// Reads 18 bytes in exactly the order Write emits them; the reader must be positioned at
        /// the first of those bytes.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.mcatMin = reader.ReadUInt16();
            this.mcatMax = reader.ReadUInt16();
            this.mcatMajor = reader.ReadUInt16();
            this.mduMajor = (DateUnit)reader.ReadUInt16();
            this.mcatMinor = reader.ReadUInt16();
            this.mduMinor = (DateUnit)reader.ReadUInt16();
            this.mduBase = (DateUnit)reader.ReadUInt16();
            this.mcatCrossDate = reader.ReadUInt16();

            // Each flag is masked and shifted down to 0 or 1. For example, a word of 0x0013 sets
            // fAutoMin, fAutoMax and fDateAxis to 1 and the other five to 0.
            ushort wFlags = reader.ReadUInt16();
            this.mfAutoMin = (byte)((wFlags & 0x0001) >> 0);
            this.mfAutoMax = (byte)((wFlags & 0x0002) >> 1);
            this.mfAutoMajor = (byte)((wFlags & 0x0004) >> 2);
            this.mfAutoMinor = (byte)((wFlags & 0x0008) >> 3);
            this.mfDateAxis = (byte)((wFlags & 0x0010) >> 4);
            this.mfAutoBase = (byte)((wFlags & 0x0020) >> 5);
            this.mfAutoCross = (byte)((wFlags & 0x0040) >> 6);
            this.mfAutoDate = (byte)((wFlags & 0x0080) >> 7);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)this.mcatMin);
            writer.Write((ushort)this.mcatMax);
            writer.Write((ushort)this.mcatMajor);
            writer.Write((ushort)this.mduMajor);
            writer.Write((ushort)this.mcatMinor);
            writer.Write((ushort)this.mduMinor);
            writer.Write((ushort)this.mduBase);
            writer.Write((ushort)this.mcatCrossDate);

            // Packs the flags back into bits 0 to 7 in the order Read unpacks them. With fAutoMin
            // and fAutoCross at 1 and the rest at 0, the word is 0x0041.
            ushort flags = (ushort)(this.mfAutoMin |
                (this.mfAutoMax << 1) |
                (this.mfAutoMajor << 2) |
                (this.mfAutoMinor << 3) |
                (this.mfDateAxis << 4) |
                (this.mfAutoBase << 5) |
                (this.mfAutoCross << 6) |
                (this.mfAutoDate << 7));

            writer.Write((ushort)flags);
        }

        #endregion

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get
            {
                return BiffRec.AXCEXT;
            }
        }

        public int Size
        {
            get
            {
                // Nine 16-bit values (eight fields plus the flag word) give 9 × 2 = 18 bytes, the
                // same count Read consumes and Write emits.
                return 0x12;
            }
        }
        #endregion
    }
}
