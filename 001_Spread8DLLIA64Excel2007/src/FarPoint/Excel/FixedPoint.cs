/*
 * Stores a signed 16.16 fixed-point number as four bytes: a signed integral part, then an unsigned
 * fraction in units of 1/65536. Both parts are read and written in that order, and RealNumber
 * gives a float view of the combined value.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class FixedPoint : IBiff8Structure
    {
        private short integral;
        private ushort fractional;

        public short Integral
        {
            get
            {
                return this.integral;
            }
            set
            {
                this.integral = value;
            }
        }

        public ushort Fractional
        {
            get
            {
                return this.fractional;
            }
            set
            {
                this.fractional = value;
            }
        }

        public float RealNumber
        {
            get
            {
                // The fraction always adds a nonnegative amount: integral 1 with fractional 32768
                // gives 1.5, and integral -1 with fractional 16384 gives -0.75. The sum is
                // computed in double and then rounded to float.
                return (float)(this.integral + (((double)this.fractional) / 65536.0));
            }
        }

        public void Read(BinaryReader reader)
        {
            this.integral = reader.ReadInt16();
            this.fractional = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.integral);
            writer.Write(this.fractional);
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
                return 4;
            }
        }
    }
}
