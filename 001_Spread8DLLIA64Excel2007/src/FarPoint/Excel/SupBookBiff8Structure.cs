/*
 * Reads, writes, sizes and compares a SUPBOOK record body: a 2-byte sheet count and a 2-byte cch,
 * followed, unless cch is one of the two markers, by a path of cch characters and ctab sheet
 * names. HasPath makes this choice for Read, Write, Size and Equals alike, so a marker record is 4
 * bytes and compares on ctab and cch alone.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// SUPBOOK record body (MS-XLS 2.4.271): a workbook that references point into. cch 0x0401 marks this
    /// workbook and 0x3A01 the add-in functions; those have no path and no sheet names.
    /// </summary>
    [CLSCompliant(false)]
    public class SupBookBiff8Structure : IBiff8Structure
    {
        private const ushort SelfReferencing = 0x0401;
        private const ushort AddInReferencing = 0x3A01;

        public ushort ctab;
        public ushort cch;
        public XLUnicodeStringNoCch virtPath;
        public XLUnicodeString[] rgst;

        private bool HasPath
        {
            get { return this.cch != SelfReferencing && this.cch != AddInReferencing; }
        }

        public void Read(BinaryReader reader)
        {
            this.ctab = reader.ReadUInt16();
            this.cch = reader.ReadUInt16();
            if (!this.HasPath)
                return;
            this.virtPath = new XLUnicodeStringNoCch();
            // XLUnicodeStringNoCch carries no count of its own, so the path takes the cch just
            // read as its character count.
            this.virtPath.cch = (short) this.cch;
            this.virtPath.Read(reader);
            this.rgst = new XLUnicodeString[this.ctab];
            for (int i = 0; i < this.ctab; i++)
            {
                this.rgst[i] = new XLUnicodeString();
                this.rgst[i].Read(reader);
            }
        }

        /// <summary>
        /// cch is written as it stands, not taken from virtPath, so it must equal the path's
        /// character count, and virtPath must be set whenever cch is not a marker.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this.ctab);
            writer.Write(this.cch);
            if (!this.HasPath)
                return;
            this.virtPath.Write(writer);
            // A null rgst writes no sheet names, even when ctab is nonzero.
            for (int i = 0; this.rgst != null && i < this.rgst.Length; i++)
                this.rgst[i].Write(writer);
        }

        public BiffRec Type
        {
            get { return BiffRec.SUPBOOK; }
        }

        public int Size
        {
            get
            {
                // The 4 bytes are ctab and cch. For example, a path of size 10 and two names of
                // size 6 each give 26.
                int size = 4;
                if (!this.HasPath)
                    return size;
                size += this.virtPath.Size;
                for (int i = 0; this.rgst != null && i < this.rgst.Length; i++)
                    size += this.rgst[i].Size;
                return size;
            }
        }

        public override bool Equals(object obj)
        {
            SupBookBiff8Structure other = obj as SupBookBiff8Structure;
            if (other == null || other.ctab != this.ctab || other.cch != this.cch)
                return false;
            if (!this.HasPath)
                return true;
            // Paths and names compare by text only. A null name array and an empty one count as
            // equal.
            if ((this.virtPath == null) != (other.virtPath == null) || (this.virtPath != null && this.virtPath.Text != other.virtPath.Text))
                return false;
            int count = this.rgst == null ? 0 : this.rgst.Length;
            if (count != (other.rgst == null ? 0 : other.rgst.Length))
                return false;
            for (int i = 0; i < count; i++)
            {
                if (this.rgst[i].Text != other.rgst[i].Text)
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // For example, ctab 3 with the self marker and no path gives 0x00030000 ^ 0x0401 =
            // 0x00030401.
            return (this.ctab << 16) ^ this.cch ^ (this.virtPath == null ? 0 : this.virtPath.Text.GetHashCode());
        }
    }
}
