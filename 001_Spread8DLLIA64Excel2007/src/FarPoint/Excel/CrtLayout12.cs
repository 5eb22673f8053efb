/*
 * Holds the CrtLayout12 chart layout record. Its fields are a FrtHeader, a 32-bit checksum, a flag
 * word carrying the automatic layout type, four 16-bit modes cast to CrtLayout12Mode, four doubles
 * for position and size, and a trailing reserved word. Read creates a new header and reads every
 * field in that order. Write emits the same order, skipping the header when it is null and writing
 * the reserved word as 0. Size adds the header's own size to the 48 fixed bytes, so frtHeader must
 * be set before Size is read.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the CrtLayout12 BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class CrtLayout12 : IBiff8Structure
    {
        private FrtHeader mfrtHeader;
        private int mdwCheckSum;
        /// <summary>
        /// Only four bits wide in the record, so only values from 0 to 15 come back unchanged after
        /// Write and Read.
        /// </summary>
        private byte mautolayouttype;
        private CrtLayout12Mode mwXMode;
        private CrtLayout12Mode mwYMode;
        private CrtLayout12Mode mwWidthMode;
        private CrtLayout12Mode mwHeightMode;
        private double mx;
        private double my;
        private double mdx;
        private double mdy;

        public FrtHeader frtHeader
        {
            get
            {
                return this.mfrtHeader;
            }
            set
            {
                this.mfrtHeader = value;
            }
        }

        public int dwCheckSum
        {
            get
            {
                return this.mdwCheckSum;
            }
            set
            {
                this.mdwCheckSum = value;
            }
        }

        public byte autolayouttype
        {
            get
            {
                return this.mautolayouttype;
            }
            set
            {
                this.mautolayouttype = value;
            }
        }

        public CrtLayout12Mode wXMode
        {
            get
            {
                return this.mwXMode;
            }
            set
            {
                this.mwXMode = value;
            }
        }

        public CrtLayout12Mode wYMode
        {
            get
            {
                return this.mwYMode;
            }
            set
            {
                this.mwYMode = value;
            }
        }

        public CrtLayout12Mode wWidthMode
        {
            get
            {
                return this.mwWidthMode;
            }
            set
            {
                this.mwWidthMode = value;
            }
        }

        public CrtLayout12Mode wHeightMode
        {
            get
            {
                return this.mwHeightMode;
            }
            set
            {
                this.mwHeightMode = value;
            }
        }

        public double x
        {
            get
            {
                return this.mx;
            }
            set
            {
                this.mx = value;
            }
        }

        public double y
        {
            get
            {
                return this.my;
            }
            set
            {
                this.my = value;
            }
        }

        public double dx
        {
            get
            {
                return this.mdx;
            }
            set
            {
                this.mdx = value;
            }
        }

        public double dy
        {
            get
            {
                return this.mdy;
            }
            set
            {
                this.mdy = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            this.mfrtHeader = new FrtHeader();
            this.mfrtHeader.Read(reader);

            this.mdwCheckSum = reader.ReadInt32();

            ushort flags = reader.ReadUInt16();
            // Mask 0x001e keeps bits 1 to 4, and the shift drops bit 0, so a flag word of 0x000A
            // yields 5. Bit 0 and bits 5 and up are not kept, and Write writes them as 0.
            this.mautolayouttype = (byte)((flags & 0x001e) >> 1);

            this.mwXMode = (CrtLayout12Mode)reader.ReadInt16();
            this.mwYMode = (CrtLayout12Mode)reader.ReadInt16();
            this.mwWidthMode = (CrtLayout12Mode)reader.ReadInt16();
            this.mwHeightMode = (CrtLayout12Mode)reader.ReadInt16();

            this.mx = reader.ReadDouble();
            this.my = reader.ReadDouble();
            this.mdx = reader.ReadDouble();
            this.mdy = reader.ReadDouble();

            // The reserved word is read only to move the reader past the end of the record; its
            // value is discarded.
            ushort wReserved1 = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            if (this.mfrtHeader != null)
            {
                this.mfrtHeader.Write(writer);
            }

            writer.Write((uint)this.mdwCheckSum);

            ushort flags = 0;
            // Shifts the layout type back into bits 1 to 4. With no mask, a value above 15 would
            // also set bit 5 or higher.
            flags |= (ushort)(this.mautolayouttype << 1);
            writer.Write((ushort)flags);

            writer.Write((ushort)this.mwXMode);
            writer.Write((ushort)this.mwYMode);
            writer.Write((ushort)this.mwWidthMode);
            writer.Write((ushort)this.mwHeightMode);

            writer.Write(this.mx);
            writer.Write(this.my);
            writer.Write(this.mdx);
            writer.Write(this.mdy);

            writer.Write((ushort)0);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.CRTLAYOUT12;
            }
        }

        public int Size
        {
            get
            {
                // The fixed part is 4 (checksum) + 2 (flags) + 4 × 2 (modes) + 4 × 8 (doubles) + 2
                // (reserved) = 48 bytes, the same count Read consumes after the header.
                return this.mfrtHeader.Size + 4 + 2 + 2 + 2 + 2 + 2 + 8 + 8 + 8 + 8 + 2;
            }
        }
    }
}
