/*
 * Same layout as FrtRefHeader: a 16-bit record type, a flags structure and a Ref8 range, read and
 * written in that order. Read builds new flags and range objects each time, and Write leaves out
 * either member if it is null.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class FrtRefHeaderU : IBiff8Structure
    {
        private ushort recordType;
        private FrtFlags flags;
        private Ref8 range;

        public ushort rt
        {
            get
            {
                return this.recordType;
            }
            set
            {
                this.recordType = value;
            }
        }

        public FrtFlags grbbitFrt
        {
            get
            {
                return this.flags;
            }
            set
            {
                this.flags = value;
            }
        }

        public Ref8 ref8
        {
            get
            {
                return this.range;
            }
            set
            {
                this.range = value;
            }
        }

        /// <summary>
        /// Type, flags and range follow each other with no length fields, so the read order here
        /// must match the write order below.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.rt = reader.ReadUInt16();
            this.grbbitFrt = new FrtFlags();
            this.grbbitFrt.Read(reader);
            this.ref8 = new Ref8();
            this.ref8.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.rt);
            if (this.grbbitFrt != null)
            {
                this.grbbitFrt.Write(writer);
            }
            if (this.ref8 != null)
            {
                this.ref8.Write(writer);
            }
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
                // Two type bytes plus the flags and the eight-byte range; both members must be
                // non-null here even though Write tolerates nulls.
                return ((2 + this.grbbitFrt.Size) + this.ref8.Size);
            }
        }
    }
}
