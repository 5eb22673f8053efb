/*
 * Reads and writes a length-prefixed object formula: a 16-bit count, the parsed formula, optional
 * embed information and zero padding. Read uses the count to skip any bytes the parts did not
 * consume. Write recomputes the count from Size, which rounds the total up to an even number of
 * bytes. The constructor flag decides whether embed information can follow the formula, which
 * happens only when the formula starts with a PtgTbl token.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class ObjFmla : IBiff8Structure
    {
        private bool partOfPictFormula;
        private ushort formulaLength;
        private ObjectParsedFormula formula;
        private PictFmlaEmbedInfo embedInformation;

        public ObjFmla(bool isPartOfFtPictFmla)
        {
            this.IsPartOfFtPictFmla = isPartOfFtPictFmla;
        }

        public ushort cbFmla
        {
            get
            {
                return this.formulaLength;
            }
            set
            {
                this.formulaLength = value;
            }
        }

        public ObjectParsedFormula fmla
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

        public bool IsPartOfFtPictFmla
        {
            get
            {
                return this.partOfPictFormula;
            }
            private set
            {
                this.partOfPictFormula = value;
            }
        }

        public PictFmlaEmbedInfo embedInfo
        {
            get
            {
                return this.embedInformation;
            }
            set
            {
                this.embedInformation = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            this.cbFmla = reader.ReadUInt16();
            int num = 0;
            // A zero count leaves fmla null and reads no formula, and with no formula no embed
            // info is read either.
            if (this.cbFmla > 0)
            {
                this.fmla = new ObjectParsedFormula();
                this.fmla.Read(reader);
                num += this.fmla.Size;
            }
            // Embed info is read only for picture-formula parts whose first token is PtgTbl.
            if ((this.IsPartOfFtPictFmla && ((this.fmla != null) && (((this.fmla.rgce != null) && (this.fmla.rgce.Length > 0)) && (this.fmla.rgce[0] is PtgTbl)))))
            {
                this.embedInfo = new PictFmlaEmbedInfo();
                this.embedInfo.Read(reader);
                num += this.embedInfo.Size;
            }
            // Leftover bytes inside the count are padding, skipped so the reader ends exactly
            // cbFmla bytes after the count.
            if (this.cbFmla > num)
            {
                reader.ReadBytes(this.cbFmla - num);
            }
        }

        public void Write(BinaryWriter writer)
        {
            // The stored count is overwritten with Size minus its own two bytes, padding included.
            this.cbFmla = (ushort)(this.Size - 2);
            writer.Write(this.cbFmla);
            int num = 0;
            if (this.fmla != null)
            {
                this.fmla.Write(writer);
                num += this.fmla.Size;
            }
            if (this.embedInfo != null)
            {
                this.embedInfo.Write(writer);
                num += this.embedInfo.Size;
            }
            // Pads with zeros up to cbFmla; a 5-byte formula gives Size 8, cbFmla 6, and one zero
            // byte after the formula.
            if (num < this.cbFmla)
            {
                writer.Write(new byte[this.cbFmla - num]);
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
                int num = 2;
                if (this.fmla != null)
                {
                    num += this.fmla.Size;
                }
                if (this.embedInfo != null)
                {
                    num += this.embedInfo.Size;
                }
                // Rounds up to even: 2 + 5 = 7 becomes 8.
                if ((num % 2) == 1)
                {
                    num++;
                }
                return num;
            }
        }
    }
}
