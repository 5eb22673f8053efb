/*
 * Reads and writes class-name information for an embedded picture formula: three header bytes, the
 * middle one giving the name length, followed by the name string.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class PictFmlaEmbedInfo : IBiff8Structure
    {
        private byte classNameLength;
        private XLUnicodeStringNoCch className;

        public byte cbClass
        {
            get
            {
                return this.classNameLength;
            }
            set
            {
                this.classNameLength = value;
            }
        }

        public XLUnicodeStringNoCch strClass
        {
            get
            {
                return this.className;
            }
            set
            {
                this.className = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            // The first and third bytes are discarded on read; Write always emits 3 and 0 in their
            // places.
            reader.ReadByte();
            this.cbClass = reader.ReadByte();
            reader.ReadByte();
            this.strClass = new XLUnicodeStringNoCch();
            // The length just read is assigned to the string before its Read is called, so these
            // steps must keep this order.
            this.strClass.cch = this.cbClass;
            this.strClass.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)3);
            writer.Write(this.cbClass);
            writer.Write((byte)0);
            this.strClass.Write(writer);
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
                // Three header bytes plus the string's own size; strClass must be set for this to
                // work.
                return (3 + this.strClass.Size);
            }
        }
    }
}
