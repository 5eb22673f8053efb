/*
 * Parses a future-record header made of a 16-bit record type, a flags structure and an eight-byte
 * double. It can read from a BinaryReader or from a byte array at a given offset. The array form
 * returns the offset just past the header so the caller can continue parsing from there. Writing
 * to an array is not available and throws.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class FrtHeader : IBiff8StructureOptimizedSupport
    {
        private ushort recordType;
        private FrtFlags flags;
        private double reservedValue;

        public ushort rt
        {
            get
            {
                return this.recordType;
            }
            set
            {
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

        public double reserved
        {
            get
            {
                return this.reservedValue;
            }
            set
            {
                this.reservedValue = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            this.rt = reader.ReadUInt16();
            this.grbitFrt = new FrtFlags();
            this.grbitFrt.Read(reader);
            this.reserved = reader.ReadDouble();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.rt);
            this.grbitFrt.Write(writer);
            writer.Write(this.reserved);
        }

        public int Read(byte[] buffer, int offset)
        {
            // The record type is assembled little-endian: bytes 0x34 then 0x12 give 0x1234. The
            // two increments run left to right, advancing offset by two.
            this.rt = (ushort)(buffer[offset++] | (buffer[offset++] << 8));
            this.grbitFrt = new FrtFlags();
            // FrtFlags returns the offset where it stopped, and the double is read from that
            // position.
            offset = this.grbitFrt.ReadFromBuffer(buffer, offset);
            // BitConverter decodes the eight bytes in the machine's own byte order.
            this.reserved = BitConverter.ToDouble(buffer, offset);
            offset += 8;
            return offset;
        }

        public int Write(byte[] buffer, int offset)
        {
            // Only buffer reading is offered; output goes through the BinaryWriter overload.
            throw new NotSupportedException();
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
                return 12;
            }
        }
    }
}
