/*
 * Reads and writes a BIFF8 protection record whose 16-bit value carries one lock flag in bit 0.
 * The remaining bits are dropped on read and written as zero, so Size is always 2.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class Protect : IBiff8Structure
    {
        private bool _lock;

        public void Read(BinaryReader reader)
        {
            // Example: 0x0101 gives true because bit 0 is set, and 0x0100 gives false.
            this._lock = (reader.ReadInt16() & 1) == 1;
        }

        public void Write(BinaryWriter writer)
        {
            short num = 0;
            if (this._lock)
            {
                num = (short) (num | 1);
            }
            writer.Write((short) num);
        }

        public bool fLock
        {
            get
            {
                return this._lock;
            }
            set
            {
                this._lock = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.PROTECT;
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
