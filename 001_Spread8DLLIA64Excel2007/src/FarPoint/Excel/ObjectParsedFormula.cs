/*
 * Reads and writes a formula as a block of token bytes behind a 6-byte header: a 16-bit length
 * with its top bit masked off, then four bytes that are skipped on read and written as zero.
 * RgceVar keeps the raw bytes, and rgce holds the tokens that PtgSerializer parses from them.
 * Write emits only RgceVar, so token changes reach the output only through those bytes.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class ObjectParsedFormula : IBiff8Structure
    {
        private IPtgStructure[] tokens;
        private byte[] tokenBytes;

        public IPtgStructure[] rgce
        {
            get
            {
                return this.tokens;
            }
            set
            {
                this.tokens = value;
            }
        }

        public byte[] RgceVar
        {
            get
            {
                return this.tokenBytes;
            }
            set
            {
                this.tokenBytes = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            // Only the low 15 bits give the token byte count; for example, 0x8005 yields 5.
            int num = reader.ReadUInt16() & 0x7FFF;
            reader.ReadUInt32();
            this.RgceVar = reader.ReadBytes(num);
            // Tokens are parsed from a stream over just these bytes, because the outer reader
            // already sits past the formula.
            BinaryReader reader2 = new BinaryReader(new MemoryStream(this.RgceVar));
            this.rgce = PtgSerializer.ReadTokens(reader2, false, num);
        }

        public void Write(BinaryWriter writer)
        {
            // Removing the 6-byte header leaves the token byte count.
            int num = this.Size - 6;
            writer.Write((ushort)(num & 0x7FFF));
            // The int literal writes four bytes, which fill the field that Read skips.
            writer.Write(0);
            writer.Write(this.RgceVar);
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
                // Two length bytes plus four reserved bytes.
                int num = 6;
                if (this.RgceVar != null)
                {
                    num += this.RgceVar.Length;
                }
                return num;
            }
        }
    }
}
