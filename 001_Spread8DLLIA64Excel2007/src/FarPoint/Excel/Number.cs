/*
 * Reads and writes a NUMBER record as a Cell followed by an 8-byte value. Read looks at the first
 * two bytes of the value to choose between a plain double and a bw, and Write writes back
 * whichever of the two was kept.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{
	using System.Drawing;
	using bf = System.Text.StringBuilder;

    [CLSCompliant(false)]
    public class Number : IBiff8Structure
    {
        private Cell cell;
        public Cell CellField
        {
            get { return cell; }
            set { cell = value; }
        }
        private double numValue;
        public double num
        {
            get { return this.numValue; }
            set { this.numValue = value; }
        }
        internal bw numNillable
        {
            get { return this.nillable; }
            set { this.nillable = value; }
        }
        private bw nillable;

        public void Read(BinaryReader reader)
        {
            cell = new Cell();
            cell.Read(reader);
            // Peeks at the first two bytes of the value, which are its low 16 bits in
            // BinaryReader's little-endian order, then seeks back. The stream must therefore
            // support seeking.
            short marker = reader.ReadInt16();
            reader.BaseStream.Seek(-2, SeekOrigin.Current);
            if (marker == -1)
            {
                numNillable = new bw();
                numNillable.Read(reader);
                // When b() gives 0x100 the number becomes NaN; any other result leaves numValue
                // unchanged.
                if (numNillable.b() == 0x100)
                {
                    numValue = double.NaN;
                }
            }
            else
            {
                numValue = reader.ReadDouble();
            }
        }

        public void Write(BinaryWriter writer)
        {
            if (cell != null)
            {
                cell.Write(writer);
            }
            // A bw that is present takes the place of numValue, and the stored double is not
            // written.
            if (numNillable != null)
            {
                numNillable.Write(writer);
                return;
            }
            writer.Write(numValue);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.NUMBER;
            }
        }

        public int Size
        {
            get
            {
                return cell.Size + 8;
            }
        }
    }
}
