/*
 * Reads and writes a 16-bit flag word followed by a font index, keeping only the lowest bit of the
 * flag word.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class FontInFo : IBiff8Structure
    {
        private byte scaled;
        private FontIndex fontIndex;

        public byte fScaled
        {
            get
            {
                return this.scaled;
            }
            set
            {
                this.scaled = value;
            }
        }

        public FontIndex ifnt
        {
            get
            {
                return this.fontIndex;
            }
            set
            {
                this.fontIndex = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            // Only the lowest bit of the 16-bit word is kept; 0x0003 becomes 1, and because the
            // other bits are dropped, Write emits them as zero.
            this.scaled = (byte)(reader.ReadUInt16() & 1);
            this.ifnt = new FontIndex();
            this.ifnt.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort) this.scaled);
            // A null font index writes nothing after the flag word, though Size still counts one.
            if (this.ifnt != null)
            {
                this.ifnt.Write(writer);
            }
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
                // Size measures a fresh FontIndex rather than ifnt, so it counts a default-sized
                // index whatever ifnt holds.
                return (2 + new FontIndex().Size);
            }
        }
    }
}
