/*
 * Reads and writes a BIFF8 window-protection record whose 16-bit value carries a single
 * window-lock flag in bit 0. Other bits are ignored on read and written as zero, so Size is a
 * fixed 2.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class WindowProtect : IBiff8Structure
    {
        private bool _lockWindow;

        public void Read(BinaryReader reader)
        {
            // Example: 0x0001 gives true and 0x0000 gives false, and a stored 0x0005 also gives
            // true and is written back as 0x0001.
            this._lockWindow = (reader.ReadInt16() & 1) == 1;
        }

        public void Write(BinaryWriter writer)
        {
            short num = 0;
            if (this._lockWindow)
            {
                num = (short) (num | 1);
            }
            writer.Write((short) num);
        }

        public bool fLockWn
        {
            get
            {
                return this._lockWindow;
            }
            set
            {
                this._lockWindow = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.WINDOWPROTECT;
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
