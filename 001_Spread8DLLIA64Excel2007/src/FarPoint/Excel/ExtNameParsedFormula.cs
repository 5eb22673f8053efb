/*
 * Reads and writes a length-prefixed extended formula token. The token is a 16-bit count, then,
 * only when that count is nonzero, a one-byte token type and a payload object chosen by that byte.
 * Read picks one of five payload classes and hands the remaining bytes to that class's Read. Write
 * and Size do not recompute cb, so they rely on cb, extPtg and val already agreeing.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class ExtNameParsedFormula : IBiff8Structure
    {
        private ushort size;
        private byte tokenType;
        private IBiff8Structure value;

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

        public byte extPtg
        {
            get
            {
                return this.tokenType;
            }
            set
            {
                this.tokenType = value;
            }
        }

        public IBiff8Structure val
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            // A cb of zero marks an empty formula: nothing more is read, and Size then reports
            // only these two bytes.
            this.cb = reader.ReadUInt16();
            if (this.cb > 0)
            {
                this.extPtg = reader.ReadByte();
                // The token byte alone decides which payload class parses the rest of the formula,
                // so each payload's Read must consume exactly its own bytes.
                switch (this.extPtg)
                {
                    case 0x3a:
                        this.val = new ExtPtgRef3D();
                        break;

                    case 0x3b:
                        this.val = new ExtPtgArea3D();
                        break;

                    case 60:
                        this.val = new ExtPtgRefErr3D();
                        break;

                    case 0x3d:
                        this.val = new ExtPtgAreaErr3D();
                        break;

                    case 0x1c:
                        this.val = new ExtPtgErr();
                        break;
                }
                this.val.Read(reader);
            }
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.cb);
            // Write follows the stored cb rather than val, so cb must be nonzero for the token and
            // payload to be emitted.
            if (this.cb > 0)
            {
                writer.Write(this.extPtg);
                this.val.Write(writer);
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
                // Two bytes for cb, plus one for extPtg, plus the payload; an ExtPtgAreaErr3D
                // payload of 12 gives 15.
                if (this.cb == 0)
                {
                    return 2;
                }
                return (3 + this.val.Size);
            }
        }
    }
}
