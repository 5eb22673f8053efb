/*
 * Holds the single 16-bit reserved value of a UNITS record, reading it and writing it back
 * unchanged; the record is always 2 bytes.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class Units : IBiff8Structure
    {
        private Int16 reservedField = 0;

        /// <summary>
        /// signed integer; must be set to 0.
        /// </summary>
        public short reserved
        {
            get { return reservedField; }
            set { reservedField = value; }
        }


        public void Read(System.IO.BinaryReader reader)
        {
            reservedField = reader.ReadInt16();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(reservedField);
        }
        public BiffRec Type
        {
            get { return BiffRec.UNITS; }
        }

        public int Size
        {
            get { return 2; }
        }
    }
}
