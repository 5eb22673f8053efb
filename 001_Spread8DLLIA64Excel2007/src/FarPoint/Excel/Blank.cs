/*
 * Represents a BLANK record whose payload is only a Cell; Read, Write and Size all delegate to it.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
	using System.Drawing;
	using bf = System.Text.StringBuilder;

    [CLSCompliant(false)]
    public class Blank : IBiff8Structure
    {
        private Cell cell;
        public Cell CellField
        {
            get { return this.cell; }
            set { this.cell = value; }
        }

        public void Read(BinaryReader reader)
        {
            // Each Read creates a new Cell, replacing any Cell assigned through CellField.
            cell = new Cell();
            cell.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            // Without a Cell nothing is written, while Size still requires one.
            if (this.cell != null)
            {
                this.cell.Write(writer);
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.BLANK;
            }
        }

        public int Size
        {
            get
            {
                return this.cell.Size;
            }
        }
    }
}
