/*
 * Reads and writes one fixed 8-byte entry of four little-endian 16-bit values, always in the order
 * column, reserved, xf, trailer. Only Column and XF are exposed, while reserved and trailer are
 * carried through from Read to Write unchanged. Type reports BiffRec.NOTAVAILABLE.
 */
using System;
namespace FarPoint.Excel
{
    internal class ColumnXFEntry : IBiff8Structure
    {
        private short column;
        private short reserved;
        private short xf;
        /// <summary>
        /// Starts at -1, so an entry built in code rather than read writes -1 here.
        /// </summary>
        private short trailer = -1;

        public short Column
        {
            get
            {
                return column;
            }

            set
            {
                column = value;
            }
        }

        public short XF
        {
            get
            {
                return xf;
            }

            set
            {
                xf = value;
            }
        }

        public void Read(System.IO.BinaryReader reader)
        {
            column = reader.ReadInt16();
            reserved = reader.ReadInt16();
            xf = reader.ReadInt16();
            trailer = reader.ReadInt16();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(column);
            writer.Write(reserved);
            writer.Write(xf);
            writer.Write(trailer);
        }

        BiffRec IBiff8Structure.Type
        {
            get
            {
                return BiffRec.NOTAVAILABLE;
            }
        }

        int IBiff8Structure.Size
        {
            get
            {
                // Four Int16 fields at two bytes each gives 4 × 2 = 8, the same count Read
                // consumes and Write emits.
                return 8;
            }
        }
    }
}
