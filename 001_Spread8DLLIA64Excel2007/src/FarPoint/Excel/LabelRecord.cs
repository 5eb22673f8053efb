/*
 * Holds a LABEL record made of a Cell followed by an XLUnicodeString, read and written in that
 * order. Size is the sum of the two parts' sizes.
 */
using System;
namespace FarPoint.Excel
{
    internal class LabelRecord : IBiff8Structure
    {
        private Cell cell;
        private XLUnicodeString text;

        public Cell Cell
        {
            get
            {
                return cell;
            }

            set
            {
                cell = value;
            }
        }

        public XLUnicodeString String
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }

        public void Read(System.IO.BinaryReader reader)
        {
            // Read always builds fresh parts, so any Cell or string assigned earlier is replaced.
            cell = new Cell();
            cell.Read(reader);
            this.String = new XLUnicodeString();
            this.String.Read(reader);
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            // A null part is skipped, so nothing is written for it.
            if (cell != null)
            {
                cell.Write(writer);
            }
            if (this.String != null)
            {
                this.String.Write(writer);
            }
        }

        BiffRec IBiff8Structure.Type
        {
            get
            {
                return BiffRec.LABEL;
            }
        }

        int IBiff8Structure.Size
        {
            get
            {
                // Unlike Write, this dereferences both parts, so it requires Cell and String to be
                // non-null.
                return cell.Size + this.String.Size;
            }
        }
    }
}
