/*
 * Packs two booleans into a 16-bit flags word for BIFF8 data. Read and ReadFromBuffer both decode
 * bit 0 into fFrtRef and bit 1 into fFrtAlert and ignore the other fourteen bits. Write rebuilds
 * the word with only those two bits, so any other bits that were read are written back as zero.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class FrtFlags : IBiff8Structure
    {
        private bool frtRef;
        private bool frtAlert;

        public bool fFrtRef
        {
            get
            {
                return this.frtRef;
            }
            set
            {
                this.frtRef = value;
            }
        }

        public bool fFrtAlert
        {
            get
            {
                return this.frtAlert;
            }
            set
            {
                this.frtAlert = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            ushort num = reader.ReadUInt16();
            this.frtRef = (num & 1) == 1;
            this.frtAlert = ((num >> 1) & 1) == 1;
        }

        /// <summary>
        /// Decodes little-endian from a byte array, low byte first and high byte shifted left by
        /// eight; for example, bytes 0x03, 0x00 give 3 and set both flags. It returns the offset
        /// just past the two bytes so the caller can continue from there.
        /// </summary>
        internal int ReadFromBuffer(byte[] buffer, int offset)
        {
            ushort num = (ushort)(buffer[offset++] | (buffer[offset++] << 8));
            this.frtRef = (num & 1) == 1;
            this.frtAlert = ((num >> 1) & 1) == 1;
            return offset;
        }

        public void Write(BinaryWriter writer)
        {
            ushort num = (ushort)(this.frtRef ? 1 : 0);
            // Bit 1 carries fFrtAlert; with both flags true the word is 3.
            num = (ushort)(num | ((this.frtAlert ? 1 : 0) << 1));
            writer.Write(num);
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
                return 2;
            }
        }
    }
}
