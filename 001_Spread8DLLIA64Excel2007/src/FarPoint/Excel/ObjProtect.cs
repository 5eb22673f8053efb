/*
 * Reads and writes a BIFF8 record whose 16-bit value carries one object-lock flag in bit 0. The
 * other 15 bits are ignored on read and written as zero, so Size is a fixed 2.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class ObjProtect : IBiff8Structure
    {
        private bool _lockObj;

        public void Read(BinaryReader reader)
        {
            // Example: 0x0003 gives true and 0x0002 gives false.
            this._lockObj = (reader.ReadInt16() & 1) == 1;
        }

        public void Write(BinaryWriter writer)
        {
            short num = 0;
            if (this._lockObj)
            {
                num = (short) (num | 1);
            }
            writer.Write((short) num);
        }

        public bool fLockObj
        {
            get
            {
                return this._lockObj;
            }
            set
            {
                this._lockObj = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.OBJPROTECT;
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
