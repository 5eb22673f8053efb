/*
 * Shorter form of the future-record header: a 16-bit record type and a flags structure, with no
 * trailing double. Both the stream read and the buffer read fill both members. ReadFromBuffer
 * returns the offset past the flags so the caller can continue from there.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class FrtHeaderOld : IBiff8Structure
    {
        private ushort recordType;
        private FrtFlags flags;

        public ushort rt
        {
            get
            {
                return this.recordType;
            }
            set
            {
                if ((value < 0) || (value > 0xffff))
                {
                    throw new ArgumentOutOfRangeException("FrtHeaderOld-rt");
                }
                this.recordType = value;
            }
        }

        public FrtFlags grbitFrt
        {
            get
            {
                return this.flags;
            }
            set
            {
                this.flags = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            this.rt = reader.ReadUInt16();
            this.grbitFrt = new FrtFlags();
            this.grbitFrt.Read(reader);
        }

        internal int ReadFromBuffer(byte[] buffer, int offset)
        {
            // Little-endian assembly of the type from two bytes, advancing offset by two.
            this.rt = (ushort)(buffer[offset++] | (buffer[offset++] << 8));
            this.grbitFrt = new FrtFlags();
            // The returned offset is whatever FrtFlags reports after reading itself.
            return this.grbitFrt.ReadFromBuffer(buffer, offset);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.rt);
            // A null flags member is skipped, leaving just the two type bytes in the output.
            if (this.grbitFrt != null)
            {
                this.grbitFrt.Write(writer);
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
                // Counts a default FrtFlags rather than grbitFrt, so the result does not depend on
                // what the member holds.
                return (2 + new FrtFlags().Size);
            }
        }
    }
}
