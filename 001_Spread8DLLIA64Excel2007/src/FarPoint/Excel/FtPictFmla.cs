/*
 * Reads and writes a picture-formula subrecord: a 16-bit type and length, then an ObjFmla, then up
 * to three optional fields. Whether each optional field is present depends on the formula's first
 * token and on the fPrstm and fCtl flags passed to the constructor. Read counts consumed bytes in
 * num and reads each optional field only while cb still exceeds that count. Write ignores the
 * stored cb, recomputes it from Size, and writes each optional field on the same conditions Size
 * uses, so Write and Size must stay in step.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class FtPictFmla : IBiff8Structure
    {
        private ushort size;
        private ObjFmla formula;
        private uint positionInControlStream;
        private uint bufferSizeInControlStream;
        private PictFmlaKey pictureKey;
        private bool persistedInStream;
        private bool isControl;

        /// <summary>
        /// The two flags are fixed at construction and alone decide whether cbBufInCtlStm and key
        /// are present.
        /// </summary>
        public FtPictFmla(bool fPrstm, bool fCtl)
        {
            this.fPrstm = fPrstm;
            this.fCtl = fCtl;
        }

        public ushort cb
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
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

        public uint lPosInCtlStm
        {
            get
            {
                return this.positionInControlStream;
            }
            set
            {
                this.positionInControlStream = value;
            }
        }

        public uint cbBufInCtlStm
        {
            get
            {
                return this.bufferSizeInControlStream;
            }
            set
            {
                this.bufferSizeInControlStream = value;
            }
        }

        public PictFmlaKey key
        {
            get
            {
                return this.pictureKey;
            }
            set
            {
                this.pictureKey = value;
            }
        }

        public bool fPrstm
        {
            get
            {
                return this.persistedInStream;
            }
            private set
            {
                this.persistedInStream = value;
            }
        }

        public bool fCtl
        {
            get
            {
                return this.isControl;
            }
            private set
            {
                this.isControl = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            // The leading 16-bit value is discarded on read; Write always emits 9 in its place.
            reader.ReadUInt16();
            this.cb = reader.ReadUInt16();
            int num = 0;
            if (this.cb > 0)
            {
                // The formula is built as part of a picture formula, so it may also read embed
                // info after its tokens.
                this.fmla = new ObjFmla(true);
                this.fmla.Read(reader);
                // ObjFmla's cbFmla counts only the bytes after its own two-byte length, so two are
                // added back.
                num += this.fmla.cbFmla + 2;
            }
            // The position field is present only when the formula starts with a PtgTbl token or
            // its raw bytes begin with 2, and only when cb leaves room past the formula.
            if ((this.cb > num) && (((this.fmla != null) && (this.fmla.fmla != null)) && ((((this.fmla.fmla.rgce != null) && ((this.fmla.fmla.rgce.Length > 0) && (this.fmla.fmla.rgce[0] is PtgTbl))) || ((this.fmla.fmla.RgceVar != null) && ((this.fmla.fmla.RgceVar.Length > 0) && (this.fmla.fmla.RgceVar[0] == 2)))))))
            {
                this.lPosInCtlStm = reader.ReadUInt32();
                num += 4;
            }
            // The cb > num guard means a short cb omits later fields; with cb 12 and a formula
            // consuming 12 bytes, neither this field nor the key is read.
            if ((this.cb > num) && this.fPrstm)
            {
                this.cbBufInCtlStm = reader.ReadUInt32();
                num += 4;
            }
            if ((this.cb > num) && this.fCtl)
            {
                this.key = new PictFmlaKey();
                this.key.Read(reader);
                num += this.key.Size;
            }
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)9);
            // cb excludes the four type and length bytes: a 10-byte formula with a position field
            // and fPrstm set gives Size 22 and cb 18.
            this.cb = (ushort)(this.Size - 4);
            writer.Write(this.cb);
            if (this.fmla != null)
            {
                this.fmla.Write(writer);
                if (((this.fmla.fmla != null) && (((this.fmla.fmla.rgce != null) && ((this.fmla.fmla.rgce.Length > 0) && (this.fmla.fmla.rgce[0] is PtgTbl))) || ((this.fmla.fmla.RgceVar != null) && ((this.fmla.fmla.RgceVar.Length > 0) && (this.fmla.fmla.RgceVar[0] == 2))))))
                {
                    writer.Write(this.lPosInCtlStm);
                }
            }
            if (this.fPrstm)
            {
                writer.Write(this.cbBufInCtlStm);
            }
            if (this.fCtl)
            {
                // With fCtl set, key must be non-null both here and in Size.
                this.key.Write(writer);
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
                // Starts at 4 for the type and cb fields.
                int num = 4;
                if (this.fmla != null)
                {
                    num += this.fmla.Size;
                    if (((this.fmla.fmla != null) && (((this.fmla.fmla.rgce != null) && ((this.fmla.fmla.rgce.Length > 0) && (this.fmla.fmla.rgce[0] is PtgTbl))) || ((this.fmla.fmla.RgceVar != null) && ((this.fmla.fmla.RgceVar.Length > 0) && (this.fmla.fmla.RgceVar[0] == 2))))))
                    {
                        num += 4;
                    }
                }
                if (this.fPrstm)
                {
                    num += 4;
                }
                if (this.fCtl)
                {
                    num += this.key.Size;
                }
                return num;
            }
        }
    }
}
