/*
 * Holds the DefaultText record, a single unsigned 16-bit id that Read and Write move through a
 * stream as the 2 bytes Size reports.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the DefaultText BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class DefaultText : IBiff8Structure
    {
        private ushort mid;

        public ushort id
        {
            get
            {
                return this.mid;
            }
            set
            {
                this.mid = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            // Any value from 0 to 65535 is stored exactly as read, with no range check.
            this.mid = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.mid);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.DEFAULTTEXT;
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
