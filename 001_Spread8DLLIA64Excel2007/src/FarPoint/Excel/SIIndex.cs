/*
 * Holds an SIINDEX record whose payload is a single unsigned 16-bit index. Read, Write and the
 * constant Size of 2 all cover just that value.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{
	using System.Drawing;
	using bf = System.Text.StringBuilder;

    [CLSCompliant(false)]
    public class SIIndex : IBiff8Structure
    {
        private UInt16 index;
        public UInt16 numIndex
        {
            get { return this.index; }
            set { this.index = value; }
        }

        public void Read(BinaryReader reader)
        {
            // ReadUInt16 keeps the full 0 to 65535 range with no sign conversion.
            index = (ushort)reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(index);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.SIINDEX;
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
