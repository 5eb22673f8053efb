/*
 * Holds one NAME record body in fields that mirror its layout, and converts it to and from a
 * BinaryReader or BinaryWriter. Read unpacks the 16-bit flag word into bools and the 6-bit fGrp,
 * then reads the counts, the sheet index, the name text and cce formula bytes. Write packs the
 * same fields back in the same order, and Size adds the fixed 14 bytes to the name and formula
 * lengths.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// NAME record body (MS-XLS 2.4.150): a defined name. For a built-in name Name holds one character, its code
    /// (6 Print_Area, 7 Print_Titles, ...). rgce holds the formula bytes, cce of them.
    /// </summary>
    [CLSCompliant(false)]
    public class Lbl : IBiff8Structure
    {
        public bool fHidden;
        public bool fFunc;
        public bool fOB;
        public bool fProc;
        public bool fCalcExp;
        public bool fBuiltin;
        /// <summary>Function category (6 bits).</summary>
        public byte fGrp;
        public bool fPublished;
        public bool fWorkbookParam;
        public byte chKey;
        public byte cch;
        public ushort cce;
        /// <summary>One-based index of the sheet the name is local to; 0 for a workbook name.</summary>
        public ushort itab;
        public XLUnicodeStringNoCch Name = new XLUnicodeStringNoCch();
        public byte[] rgce;

        /// <summary>
        /// MemberwiseClone alone would share Name and rgce with the original, so both are rebuilt
        /// and editing the copy's bytes leaves the original intact; a null Name or rgce stays null
        /// in the copy.
        /// </summary>
        public object Clone()
        {
            Lbl copy = (Lbl) this.MemberwiseClone();
            if (this.Name != null)
            {
                copy.Name = new XLUnicodeStringNoCch();
                copy.Name.cch = this.Name.cch;
                copy.Name.fHighByte = this.Name.fHighByte;
                copy.Name.rgb = this.Name.rgb == null ? null : (byte[]) this.Name.rgb.Clone();
            }
            copy.rgce = this.rgce == null ? null : (byte[]) this.rgce.Clone();
            return copy;
        }

        public void Read(BinaryReader reader)
        {
            ushort flags = reader.ReadUInt16();
            this.fHidden = (flags & 0x0001) != 0;
            this.fFunc = (flags & 0x0002) != 0;
            this.fOB = (flags & 0x0004) != 0;
            this.fProc = (flags & 0x0008) != 0;
            this.fCalcExp = (flags & 0x0010) != 0;
            this.fBuiltin = (flags & 0x0020) != 0;
            // Bits 6 to 11 hold the category, so flags 0x00C0 gives fGrp 3. Bits 12 and 15 are not
            // kept, and Write emits them as 0.
            this.fGrp = (byte) ((flags >> 6) & 0x3F);
            this.fPublished = (flags & 0x2000) != 0;
            this.fWorkbookParam = (flags & 0x4000) != 0;
            this.chKey = reader.ReadByte();
            this.cch = reader.ReadByte();
            this.cce = reader.ReadUInt16();
            // Skips a 16-bit field here and a 32-bit field after itab; Write puts zeros in both.
            reader.ReadUInt16();
            this.itab = reader.ReadUInt16();
            reader.ReadUInt32();
            this.Name = new XLUnicodeStringNoCch();
            // The name text carries no length of its own, so its character count comes from the
            // cch read above.
            this.Name.cch = this.cch;
            this.Name.Read(reader);
            this.rgce = reader.ReadBytes(this.cce);
        }

        public void Write(BinaryWriter writer)
        {
            int flags = (this.fHidden ? 0x0001 : 0) | (this.fFunc ? 0x0002 : 0) | (this.fOB ? 0x0004 : 0) | (this.fProc ? 0x0008 : 0)
                | (this.fCalcExp ? 0x0010 : 0) | (this.fBuiltin ? 0x0020 : 0) | ((this.fGrp & 0x3F) << 6)
                | (this.fPublished ? 0x2000 : 0) | (this.fWorkbookParam ? 0x4000 : 0);
            writer.Write((ushort) flags);
            writer.Write(this.chKey);
            // cch and cce are written as stored, not taken from Name or rgce, so a caller that
            // changes the name or the formula must update them to match.
            writer.Write(this.cch);
            writer.Write(this.cce);
            writer.Write((ushort) 0);
            writer.Write(this.itab);
            writer.Write(0);
            this.Name.Write(writer);
            if (this.rgce != null)
                writer.Write(this.rgce);
        }

        public BiffRec Type
        {
            get { return BiffRec._NAME; }
        }

        public int Size
        {
            get { return 14 + this.Name.Size + (this.rgce == null ? 0 : this.rgce.Length); }
        }
    }
}
