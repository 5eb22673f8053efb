/*
 * Holds a DIMENSIONS record: first and last row as 32-bit values, first and last column as 16-bit
 * values, then a reserved 16-bit word. Read and Write move the fields in that fixed order. Size is
 * a constant 14 and does not depend on the values.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{
	using System.Drawing;
	using bf = System.Text.StringBuilder;

    [CLSCompliant(false)]
    public class Dimensions : IBiff8Structure
    {
        private int rowFirst;
        public int rwMic
        {
            get { return this.rowFirst; }
            set
            {
                if ((this.rowFirst < 0) || (this.rowFirst > 65535))
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.RwMicOutOfRange"));
                }
                this.rowFirst = value;
            }
        }
        private int rowLast;
        public int rwMac
        {
            get { return this.rowLast; }
            set
            {
                if ((this.rowFirst < 0) || (this.rowFirst > 65536))
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.RwMacOutOfRange"));
                }
                this.rowLast = value;
            }
        }
        private short colFirst;
        public short colMic
        {
            get { return this.colFirst; }
            set
            {
                if ((this.colFirst < 0) || (this.colFirst > 255))
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.RwMacOutOfRange"));
                }
                this.colFirst = value;
            }
        }
        private short colLast;
        public short colMax
        {
            get { return this.colLast; }
            set
            {
                if ((this.colLast < 0) || (this.colLast > 256))
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.RwMacOutOfRange"));
                }
                this.colLast = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            // Read assigns the fields directly, so the property setters and their range checks are
            // not run for values coming from the stream.
            rowFirst = reader.ReadInt32();
            rowLast = reader.ReadInt32();
            colFirst = reader.ReadInt16();
            colLast = reader.ReadInt16();
            // The reserved word is read only to advance the reader; Write emits zero for it.
            reader.ReadInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(rowFirst);
            writer.Write(rowLast);
            writer.Write(colFirst);
            writer.Write(colLast);
            writer.Write((Int16)0);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.DIMENSIONS;
            }
        }

        public int Size
        {
            get
            {
                // Two 4-byte row fields, two 2-byte column fields and the 2-byte reserved word: 4
                // + 4 + 2 + 2 + 2 = 14.
                return 4 + 4 + 2 + 2 + 2;
            }
        }
    }
}
