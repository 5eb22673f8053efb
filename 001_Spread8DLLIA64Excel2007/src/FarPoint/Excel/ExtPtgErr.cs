/*
 * Wraps a single error-code byte, stored as a BErr value and cast back to a byte on write, so Size
 * is fixed at one.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class ExtPtgErr : IBiff8Structure
    {
        private BErr error;

        public BErr err
        {
            get
            {
                return this.error;
            }
            set
            {
                this.error = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            // The byte is cast without checking that it names a defined BErr member.
            this.err = (BErr)reader.ReadByte();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)this.err);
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
                return 1;
            }
        }
    }
}
