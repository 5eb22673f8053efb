/*
 * Reads and writes a BIFF8 record holding one 16-bit value. The value is kept as a short, written
 * back exactly as read or set, and Size is a fixed 2.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class Prot4RevPass : IBiff8Structure
    {
        private short _protPwdRev;

        public void Read(BinaryReader reader)
        {
            // No check is made on the value, so any 16-bit pattern, including zero, round-trips
            // unchanged.
            this._protPwdRev = reader.ReadInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this._protPwdRev);
        }

        public short protPwdRev
        {
            get
            {
                return this._protPwdRev;
            }
            set
            {
                this._protPwdRev = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.PROT4REVPASS;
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
