/*
 * Holds one TICK chart record for axis tick marks and their label text, and converts it to and
 * from its binary form. Read and Write go through the same sequence: four single bytes, a LongRGB
 * colour, 16 reserved bytes, a 16-bit flag word, a palette colour index and a text rotation word.
 * On Read the flag word is split into one byte per field, and on Write it is rebuilt from those
 * bytes. icvTextColor translates between the stored palette index and a Color through
 * Biff8Palette.
 */
namespace FarPoint.Excel
{
    using System;
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// Implements the TICK BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class Tick : IBiff8Structure
    {
        private byte mtktMajor;
        private byte mtktMinor;
        private byte mtlt;
        private byte mwBkgMode;
        private LongRGB mrgb;
        private byte mfAutoCo;
        private byte mfAutoMode;
        private byte mrot;
        private byte mfAutoRot;
        private byte miReadingOrder;
        private short micvText;
        private ushort mtrot;

        public byte tktMajor
        {
            get
            {
                return this.mtktMajor;
            }
            set
            {
                this.mtktMajor = value;
            }
        }

        public byte tktMinor
        {
            get
            {
                return this.mtktMinor;
            }
            set
            {
                this.mtktMinor = value;
            }
        }

        public byte tlt
        {
            get
            {
                return this.mtlt;
            }
            set
            {
                this.mtlt = value;
            }
        }

        public byte wBkgMode
        {
            get
            {
                return this.mwBkgMode;
            }
            set
            {
                this.mwBkgMode = value;
            }
        }

        public LongRGB rgb
        {
            get
            {
                return this.mrgb;
            }
            set
            {
                this.mrgb = value;
            }
        }

        public byte fAutoCo
        {
            get
            {
                return this.mfAutoCo;
            }
            set
            {
                this.mfAutoCo = value;
            }
        }

        public byte fAutoMode
        {
            get
            {
                return this.mfAutoMode;
            }
            set
            {
                this.mfAutoMode = value;
            }
        }

        public byte rot
        {
            get
            {
                return this.mrot;
            }
            set
            {
                this.mrot = value;
            }
        }

        public byte fAutoRot
        {
            get
            {
                return this.mfAutoRot;
            }
            set
            {
                this.mfAutoRot = value;
            }
        }

        public byte iReadingOrder
        {
            get
            {
                return this.miReadingOrder;
            }
            set
            {
                this.miReadingOrder = value;
            }
        }

        public Color icvTextColor
        {
            get
            {
                // The field holds a palette index, not a colour. The getter resolves the index
                // through Biff8Palette, and the setter stores the index that Biff8Palette.GetIndex
                // returns, narrowed to short.
                return Biff8Palette.GetColor(this.micvText);
            }
            set
            {
                this.micvText = (short)Biff8Palette.GetIndex(value, 78);
            }
        }

        public ushort trot
        {
            get
            {
                return this.mtrot;
            }
            set
            {
                this.mtrot = value;
            }
        }

        #region IBiff8Structure Members

        public void Read(BinaryReader reader)
        {
            this.mtktMajor = reader.ReadByte();
            this.mtktMinor = reader.ReadByte();
            this.mtlt = reader.ReadByte();
            this.mwBkgMode = reader.ReadByte();

            this.mrgb = new LongRGB();
            this.mrgb.Read(reader);
            // The 16 reserved bytes after the colour are skipped, and Write emits 16 zero bytes in
            // their place.
            reader.ReadBytes(16);

            // Bits 0 and 1 are the two auto flags. After a right shift of 2, the low three bits
            // give rot (original bits 2 to 4) and the next bit gives fAutoRot (original bit 5). A
            // further shift of 12 leaves original bits 14 and 15 for the reading order, and the
            // mask of 3 drops any sign bits from widening the Int16. For example, 0x4025 gives
            // fAutoCo 1, fAutoMode 0, rot 1, fAutoRot 1 and iReadingOrder 1.
            int flags = reader.ReadInt16();
            this.mfAutoCo = (byte)((flags & 0x0001) >> 0);
            this.mfAutoMode = (byte)((flags & 0x0002) >> 1);
            flags = flags >> 2;
            this.mrot = (byte)((flags & 0x0007) >> 0);
            this.mfAutoRot = (byte)((flags & 0x0008) >> 3);
            flags = flags >> 12;
            this.miReadingOrder = (byte)((flags & 0x0003) >> 0);

            this.micvText = reader.ReadInt16();
            this.mtrot = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)this.mtktMajor);
            writer.Write((byte)this.mtktMinor);
            writer.Write((byte)this.mtlt);
            writer.Write((byte)this.mwBkgMode);

            // A null colour writes nothing here, but Size still reads mrgb.Size, so mrgb must be
            // set before Size is used.
            if (this.mrgb != null)
                this.mrgb.Write(writer);

            // Each call writes a 4-byte int zero, so the four calls give the 16 reserved bytes
            // that Read skips.
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);

            // Rebuilds the word with the same bit positions that Read uses, so 0x4025 comes back
            // unchanged. Each field must fit its slot, with the flags 0 or 1, rot 0 to 7 and the
            // reading order 0 to 3, or it overwrites its neighbours.
            ushort flags = (ushort)(this.mfAutoCo | (this.mfAutoMode << 1) |
                (this.mrot << 2) | (this.mfAutoRot << 5) | (this.miReadingOrder << 14));
            writer.Write((ushort)flags);

            writer.Write((ushort)this.micvText);
            writer.Write((ushort)this.mtrot);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.TICK;
            }
        }

        public int Size
        {
            get
            {
                // Four leading bytes, the colour's own size, 16 reserved bytes, and three 2-byte
                // words.
                return (4 + this.mrgb.Size + 16 + 2 + 2 + 2);
            }
        }
        #endregion
    }
}
