/*
 * Holds one 16-bit font index as a BIFF8 structure; Read takes two bytes from the stream and Write
 * emits the same two bytes, so a read followed by a write returns the value unchanged.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class FontIndex : IBiff8Structure
    {
        private ushort fontIndex;

        public ushort ifnt
        {
            get
            {
                return this.fontIndex;
            }
            set
            {
                this.fontIndex = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            this.ifnt = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.ifnt);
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
                // Fixed at two bytes, matching the single ushort that Read and Write handle.
                return 2;
            }
        }
    }
}
