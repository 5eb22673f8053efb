/*
 * Pairs a 16-bit value with an object formula, read and written in that order. The formula is
 * built as not part of a picture formula, so no embed information is read after it. Write and Size
 * both need fmla to be set.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class ObjLinkFmla : IBiff8Structure
    {
        private ushort featureType;
        private ObjFmla formula;

        public ushort ft
        {
            get
            {
                return this.featureType;
            }
            set
            {
                this.featureType = value;
            }
        }

        public ObjFmla fmla
        {
            get
            {
                return this.formula;
            }
            set
            {
                this.formula = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            this.ft = reader.ReadUInt16();
            this.fmla = new ObjFmla(false);
            this.fmla.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.ft);
            this.fmla.Write(writer);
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
                // Two bytes for ft plus the formula's even-rounded size.
                return (2 + this.fmla.Size);
            }
        }
    }
}
