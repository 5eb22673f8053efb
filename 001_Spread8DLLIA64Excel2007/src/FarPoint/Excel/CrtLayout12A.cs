/*
 * Reads and writes a CRTLAYOUT12A record in a fixed order: an FrtHeader, a 32-bit checksum, a
 * flags word of which one bit is kept, four 16-bit corner coordinates, four 16-bit CrtLayout12Mode
 * values, four doubles and two trailing bytes. Fields can be filled from a BinaryReader or from a
 * byte array at an offset, and both readers consume the same layout. Only the BinaryWriter path
 * writes it back. Size adds up the same widths that Write emits, so a field added to Read, Write
 * or Size must be added to all three.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{
	using System.Drawing;
	using bf = System.Text.StringBuilder;

    [CLSCompliant(false)]
    public class CrtLayout12A : IBiff8StructureOptimizedSupport
    {
        private FrtHeader header;
        public FrtHeader frtHeader
        {
            get { return this.header; }
            set { this.header = value; }
        }
        private int checkSum;
        public int dwCheckSum
        {
            get { return this.checkSum; }
            set { this.checkSum = value; }
        }
        private byte layoutTargetInner;
        public byte fLayoutTargetInner
        {
            get { return this.layoutTargetInner; }
            set { this.layoutTargetInner = value; }
        }
        private short xTopLeft;
        public short xTL
        {
            get { return this.xTopLeft; }
            set { this.xTopLeft = value; }
        }
        private short yTopLeft;
        public short yTL
        {
            get { return this.yTopLeft; }
            set { this.yTopLeft = value; }
        }
        private short xBottomRight;
        public short xBR
        {
            get { return this.xBottomRight; }
            set { this.xBottomRight = value; }
        }
        private short yBottomRight;
        public short yBR
        {
            get { return this.yBottomRight; }
            set { this.yBottomRight = value; }
        }
        private CrtLayout12Mode xMode;
        public CrtLayout12Mode wXMode
        {
            get { return this.xMode; }
            set { this.xMode = value; }
        }
        private CrtLayout12Mode yMode;
        public CrtLayout12Mode wYMode
        {
            get { return this.yMode; }
            set { this.yMode = value; }
        }
        private CrtLayout12Mode widthMode;
        public CrtLayout12Mode wWidthMode
        {
            get { return this.widthMode; }
            set { this.widthMode = value; }
        }
        private CrtLayout12Mode heightMode;
        public CrtLayout12Mode wHeightMode
        {
            get { return this.heightMode; }
            set { this.heightMode = value; }
        }
        private double xValue;
        public double x
        {
            get { return this.xValue; }
            set { this.xValue = value; }
        }
        private double yValue;
        public double y
        {
            get { return this.yValue; }
            set { this.yValue = value; }
        }
        private double dxValue;
        public double dx
        {
            get { return this.dxValue; }
            set { this.dxValue = value; }
        }
        private double dyValue;
        public double dy
        {
            get { return this.dyValue; }
            set { this.dyValue = value; }
        }
        public void Read(BinaryReader reader)
        {
            header = new FrtHeader();
            header.Read(reader);
            checkSum = reader.ReadInt32();
            // flags
            Int16 flags = reader.ReadInt16();
            // Only bit 0 of the flags word is kept; the other 15 bits are discarded here and come
            // back as zero on Write.
            layoutTargetInner = (byte) (flags & 1);
            xTopLeft = reader.ReadInt16();
            yTopLeft = reader.ReadInt16();
            xBottomRight = reader.ReadInt16();
            yBottomRight = reader.ReadInt16();

            // Each mode is a 16-bit value cast straight to CrtLayout12Mode, so an unknown number
            // is kept as an unnamed enum value rather than rejected.
            xMode = (CrtLayout12Mode) reader.ReadInt16();
            yMode = (CrtLayout12Mode) reader.ReadInt16();
            widthMode = (CrtLayout12Mode) reader.ReadInt16();
            heightMode = (CrtLayout12Mode) reader.ReadInt16();
            xValue = reader.ReadDouble();
            yValue = reader.ReadDouble();
            dxValue = reader.ReadDouble();
            dyValue = reader.ReadDouble();
            // The last two bytes are read and dropped; Write emits zero in their place.
            reader.ReadInt16();
        }
        public void Write(BinaryWriter writer)
        {
            // Without a header, output starts at the checksum, while Size still counts
            // header.Size.
            if (header != null)
            {
                header.Write(writer);
            }
            writer.Write(checkSum);
            // The single flag bit is widened to a whole 16-bit word, e.g. 1 becomes 0x0001.
            writer.Write((Int16)layoutTargetInner);
            writer.Write(xTopLeft);
            writer.Write(yTopLeft);
            writer.Write(xBottomRight);
            writer.Write(yBottomRight);

            writer.Write((Int16)xMode);
            writer.Write((Int16)yMode);
            writer.Write((Int16)widthMode);
            writer.Write((Int16)heightMode);
            writer.Write(xValue);
            writer.Write(yValue);
            writer.Write(dxValue);
            writer.Write(dyValue);
            writer.Write((Int16)0);
        }

        /// <summary>
        /// Parses the same layout as Read(BinaryReader) from buffer, starting at offset, and
        /// returns the offset just past the record. After the header the fields take 56 bytes, so a
        /// header ending at offset 20 gives a return value of 76.
        /// </summary>
        public int Read(byte[] buffer, int offset)
        {
            header = new FrtHeader();
            offset = header.Read(buffer, offset);
            // Bytes are combined little-endian, lowest byte first; e.g. 0x10, 0x00, 0x00, 0x00
            // yields 16.
            checkSum = buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);

            // flags
            Int16 flags = (Int16) (buffer[offset++] | ((buffer[offset++] << 8)));
            layoutTargetInner = (byte) (flags & 1);
            // The (short) cast restores the sign: bytes 0xFF, 0xFF form 65535 as an int and become
            // -1.
            xTopLeft = (short)(buffer[offset++] | (buffer[offset++] << 8));
            yTopLeft = (short)(buffer[offset++] | (buffer[offset++] << 8));
            xBottomRight = (short)(buffer[offset++] | (buffer[offset++] << 8));
            yBottomRight = (short)(buffer[offset++] | (buffer[offset++] << 8));

            xMode = (CrtLayout12Mode)((short)(buffer[offset++] | (buffer[offset++] << 8)));
            yMode = (CrtLayout12Mode)((short)(buffer[offset++] | (buffer[offset++] << 8)));
            widthMode = (CrtLayout12Mode)((short)(buffer[offset++] | (buffer[offset++] << 8)));
            heightMode = (CrtLayout12Mode)((short)(buffer[offset++] | (buffer[offset++] << 8)));
            // Each double takes eight bytes at the current offset in BitConverter's byte order,
            // and offset then advances by 8.
            xValue = BitConverter.ToDouble(buffer, offset); offset += 8;
            yValue = BitConverter.ToDouble(buffer, offset); offset += 8;
            dxValue = BitConverter.ToDouble(buffer, offset); offset += 8;
            dyValue = BitConverter.ToDouble(buffer, offset); offset += 8;
            // Skips the two trailing bytes, matching the final ReadInt16 in the stream overload.
            offset += 2;
            return offset;
        }

        /// <summary>
        /// This overload always throws NotSupportedException; records are written only through
        /// Write(BinaryWriter).
        /// </summary>
        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.CRTLAYOUT12A;
            }
        }

        public int Size
        {
            get
            {
                // Sums header.Size with 4 for the checksum, nine 2-byte words (flags, four
                // coordinates, four modes), four 8-byte doubles and 2 trailing bytes, giving
                // header.Size + 56. Throws when header is null.
                return
                    header.Size +
                    4 +
                    2 +
                    2 +
                    2 +
                    2 +
                    2 +
                    2 +
                    2 +
                    2 +
                    2 +
                    8 +
                    8 +
                    8 +
                    8 +
                    2;
            }
        }
    }
}
