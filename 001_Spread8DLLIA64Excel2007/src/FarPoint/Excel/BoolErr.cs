/*
 * Represents a BOOLERR record as a Cell followed by a Bes value. Read, Write and Size handle the
 * two parts in that order, so the Cell's bytes always come first in the stream.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{
	using System.Drawing;
	using bf = System.Text.StringBuilder;

    [CLSCompliant(false)]
    public class BoolErr : IBiff8Structure
    {
        private Cell cell;
        public Cell CellField
        {
            get { return this.cell; }
            set { this.cell = value; }
        }
        private Bes besValue;
        public Bes bes
        {
            get { return this.besValue; }
            set { this.besValue = value; }
        }

        public void Read(BinaryReader reader)
        {
            cell = new Cell();
            cell.Read(reader);
            // Bes is read from wherever the Cell's Read left the reader.
            bes = new Bes();
            bes.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            if (this.cell != null)
            {
                this.cell.Write(writer);
            }
            // A null part is skipped without writing any placeholder bytes, which shortens the
            // output. Size, by contrast, needs both parts set.
            if (bes != null)
            {
                bes.Write(writer);
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.BOOLERR;
            }
        }

        public int Size
        {
            get
            {
                return cell.Size + bes.Size;
            }
        }

    }
}
