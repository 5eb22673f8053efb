/*
 * Reads and writes a BIFF8 print-size record made of one 16-bit value. The value is stored and
 * written back unchanged with no range check, so Size is a fixed 2.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class PrintSize : IBiff8Structure
    {
        private short _printSize;

        public void Read(BinaryReader reader)
        {
            // The read is signed, so values above 0x7FFF show up as negative, but every bit
            // pattern round-trips exactly.
            this._printSize = reader.ReadInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this._printSize);
        }

        public short printSize
        {
            get
            {
                return this._printSize;
            }
            set
            {
                this._printSize = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.PRINTSIZE;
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
