/*
 * Reads and writes a BIFF8 palette record: a 16-bit colour count followed by that many LongRGB
 * entries, each of which reads and writes itself.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class Paletee : IBiff8Structure
    {
        private int _ccv;
        private LongRGB[] _longRGB;

        public void Read(BinaryReader reader)
        {
            // The signed 16-bit read makes a stored count above 32767 negative, and the array
            // allocation then throws.
            this._ccv = reader.ReadInt16();
            this._longRGB = new LongRGB[this._ccv];
            for (int i = 0; i < this.ccv; i++)
            {
                this._longRGB[i] = new LongRGB();
                this._longRGB[i].Read(reader);
            }
        }

        public void Write(BinaryWriter writer)
        {
            // ccv and longRGB are set separately. ccv is written as given and then every entry
            // follows, so the two must agree for the record to read back. A null array throws in
            // the loop.
            writer.Write((short) this._ccv);
            foreach (LongRGB brgb in this._longRGB)
            {
                brgb.Write(writer);
            }
        }

        public int ccv
        {
            get
            {
                return this._ccv;
            }
            set
            {
                this._ccv = value;
            }
        }

        public LongRGB[] longRGB
        {
            get
            {
                return this._longRGB;
            }
            set
            {
                this._longRGB = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.PALETTE;
            }
        }

        public int Size
        {
            get
            {
                // Size is based on the array length and not on ccv: 2 bytes plus one LongRGB size
                // per entry.
                return (2 + (this._longRGB.Length * new LongRGB().Size));
            }
        }
    }
}
