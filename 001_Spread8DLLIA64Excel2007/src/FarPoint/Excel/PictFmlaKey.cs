/*
 * Reads and writes a control key for a picture formula, always in the same order. The layout is a
 * 32-bit byte count, that many key bytes, then two object formulas, one for the linked cell and
 * one for the list fill range. The two formulas are chained with no separating length, so each
 * must consume exactly its own bytes.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class PictFmlaKey : IBiff8Structure
    {
        private uint keyLength;
        private byte[] keyBuffer;
        private ObjFmla linkedCellFormula;
        private ObjFmla listFillRangeFormula;

        public uint cbKey
        {
            get
            {
                return this.keyLength;
            }
            set
            {
                this.keyLength = value;
            }
        }

        public byte[] keyBuf
        {
            get
            {
                return this.keyBuffer;
            }
            set
            {
                this.keyBuffer = value;
            }
        }

        public ObjFmla fmlaLinkedCell
        {
            get
            {
                return this.linkedCellFormula;
            }
            set
            {
                this.linkedCellFormula = value;
            }
        }

        public ObjFmla fmlaListFillRange
        {
            get
            {
                return this.listFillRangeFormula;
            }
            set
            {
                this.listFillRangeFormula = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            this.cbKey = reader.ReadUInt32();
            // The uint is cast to int, so counts above int.MaxValue become negative and ReadBytes
            // throws. At the end of the stream, ReadBytes can return fewer bytes than cbKey.
            this.keyBuf = reader.ReadBytes((int)this.cbKey);
            // Both formulas are built as picture-formula parts, so either may carry embed info.
            this.fmlaLinkedCell = new ObjFmla(true);
            this.fmlaLinkedCell.Read(reader);
            this.fmlaListFillRange = new ObjFmla(true);
            this.fmlaListFillRange.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            // cbKey is written as stored, not taken from keyBuf, while Size counts keyBuf.Length.
            writer.Write(this.cbKey);
            writer.Write(this.keyBuf);
            this.fmlaLinkedCell.Write(writer);
            this.fmlaListFillRange.Write(writer);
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
                // Uses the buffer's actual length rather than cbKey; a 16-byte key with two 4-byte
                // formulas gives 28.
                return (((4 + this.keyBuf.Length) + this.fmlaLinkedCell.Size) + this.fmlaListFillRange.Size);
            }
        }
    }
}
