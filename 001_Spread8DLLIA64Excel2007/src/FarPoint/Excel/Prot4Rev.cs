/*
 * Reads and writes a BIFF8 record whose 16-bit value carries a single revision-lock flag in bit 0.
 * Other bits are ignored on read and written as zero, giving a fixed Size of 2.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class Prot4Rev : IBiff8Structure
    {
        private bool _revLock;

        public void Read(BinaryReader reader)
        {
            // Example: 0x0001 or 0xFFFF gives true, and 0x0000 or 0x0002 gives false.
            this._revLock = (reader.ReadInt16() & 1) == 1;
        }

        public void Write(BinaryWriter writer)
        {
            short num = 0;
            if (this._revLock)
            {
                num = (short) (num | 1);
            }
            writer.Write((short) num);
        }

        public bool fRevLock
        {
            get
            {
                return this._revLock;
            }
            set
            {
                this._revLock = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.PROT4REV;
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
