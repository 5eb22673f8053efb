/*
 * Reads and writes a BIFF8 header/footer record in this order: a FrtHeader, a 16-byte identifier,
 * a 16-bit flags word, four 16-bit character counts, and four XLUnicodeStrings. The strings are
 * the even-page header and footer and the first-page header and footer. Read fills every part in
 * that fixed order, and Write emits them in the same order, skipping any null part except the
 * identifier. Size adds up the same parts by reading each one, so it needs the FrtHeader and all
 * four strings to be present.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class HeaderFooter : IBiff8Structure
    {
        private FrtHeader _frtHeader;
        /// <summary>
        /// Read takes exactly 16 bytes here. Write emits whatever array is set, and Size always
        /// counts 16, so the array must hold exactly 16 bytes for Size to match.
        /// </summary>
        private byte[] _guidSView;
        private bool _diffOddEven;
        private bool _diffFirst;
        private bool _scaleWithDoc;
        private bool _alignMargins;
        /// <summary>
        /// The four character counts are kept as read and written as set. Nothing here derives them
        /// from the strings that follow, so changing a string means updating its count as well.
        /// </summary>
        private short _cchHeaderEven;
        private short _cchFooterEven;
        private short _cchHeaderFirst;
        private short _cchFooterFirst;
        private XLUnicodeString _strHeaderEven;
        private XLUnicodeString _strFooterEven;
        private XLUnicodeString _strHeaderFirst;
        private XLUnicodeString _strFooterFirst;

        public void Read(BinaryReader reader)
        {
            this._frtHeader = new FrtHeader();
            this._frtHeader.Read(reader);
            this._guidSView = reader.ReadBytes(0x10);
            // Only bits 0 to 3 are decoded: 1 is diffOddEven, 2 is diffFirst, 4 is scaleWithDoc
            // and 8 is alignMargins. Any other bit is dropped and written back as zero.
            short num = reader.ReadInt16();
            this._diffOddEven = (num & 1) == 1;
            this._diffFirst = (num & 2) == 2;
            this._scaleWithDoc = (num & 4) == 4;
            this._alignMargins = (num & 8) == 8;
            this._cchHeaderEven = reader.ReadInt16();
            this._cchFooterEven = reader.ReadInt16();
            this._cchHeaderFirst = reader.ReadInt16();
            this._cchFooterFirst = reader.ReadInt16();
            // All four strings are read whatever the counts say, each through
            // XLUnicodeString.Read.
            this._strHeaderEven = new XLUnicodeString();
            this._strHeaderEven.Read(reader);
            this._strFooterEven = new XLUnicodeString();
            this._strFooterEven.Read(reader);
            this._strHeaderFirst = new XLUnicodeString();
            this._strHeaderFirst.Read(reader);
            this._strFooterFirst = new XLUnicodeString();
            this._strFooterFirst.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            // A null FrtHeader is skipped here, but Size still reads its Size and throws.
            if (this._frtHeader != null)
            {
                this._frtHeader.Write(writer);
            }
            // BinaryWriter.Write throws ArgumentNullException for a null array, so guidSView must
            // be set before writing. After Read it always holds the bytes that were read.
            writer.Write(this._guidSView);
            short num = 0;
            if (this._diffOddEven)
            {
                num = (short) (num | 1);
            }
            if (this._diffFirst)
            {
                num = (short) (num | 2);
            }
            if (this._scaleWithDoc)
            {
                num = (short) (num | 4);
            }
            if (this._alignMargins)
            {
                num = (short) (num | 8);
            }
            // The flags word is rebuilt from zero, so only the four decoded bits survive a round
            // trip.
            writer.Write((short) num);
            writer.Write(this._cchHeaderEven);
            writer.Write(this._cchFooterEven);
            writer.Write(this._cchHeaderFirst);
            writer.Write(this._cchFooterFirst);
            if (this._strHeaderEven != null)
            {
                this._strHeaderEven.Write(writer);
            }
            if (this._strFooterEven != null)
            {
                this._strFooterEven.Write(writer);
            }
            if (this._strHeaderFirst != null)
            {
                this._strHeaderFirst.Write(writer);
            }
            if (this._strFooterFirst != null)
            {
                this._strFooterFirst.Write(writer);
            }
        }

        [CLSCompliant(false)]
        public FrtHeader frtHeader
        {
            get
            {
                return this._frtHeader;
            }
            set
            {
                this._frtHeader = value;
            }
        }

        public byte[] guidSView
        {
            get
            {
                return this._guidSView;
            }
            set
            {
                this._guidSView = value;
            }
        }

        public bool FHFDiffOddEvenField
        {
            get
            {
                return this._diffOddEven;
            }
            set
            {
                this._diffOddEven = value;
            }
        }

        public bool fHFDiffFirst
        {
            get
            {
                return this._diffFirst;
            }
            set
            {
                this._diffFirst = value;
            }
        }

        public bool fHFScaleWithDoc
        {
            get
            {
                return this._scaleWithDoc;
            }
            set
            {
                this._scaleWithDoc = value;
            }
        }

        public bool fHFAlignMargins
        {
            get
            {
                return this._alignMargins;
            }
            set
            {
                this._alignMargins = value;
            }
        }

        public short cchHeaderEven
        {
            get
            {
                return this._cchHeaderEven;
            }
            set
            {
                this._cchHeaderEven = value;
            }
        }

        public short cchFooterEven
        {
            get
            {
                return this._cchFooterEven;
            }
            set
            {
                this._cchFooterEven = value;
            }
        }

        public short cchHeaderFirst
        {
            get
            {
                return this._cchHeaderFirst;
            }
            set
            {
                this._cchHeaderFirst = value;
            }
        }

        public short cchFooterFirst
        {
            get
            {
                return this._cchFooterFirst;
            }
            set
            {
                this._cchFooterFirst = value;
            }
        }

        public XLUnicodeString strHeaderEven
        {
            get
            {
                return this._strHeaderEven;
            }
            set
            {
                this._strHeaderEven = value;
            }
        }

        public XLUnicodeString strFooterEven
        {
            get
            {
                return this._strFooterEven;
            }
            set
            {
                this._strFooterEven = value;
            }
        }

        public XLUnicodeString strHeaderFirst
        {
            get
            {
                return this._strHeaderFirst;
            }
            set
            {
                this._strHeaderFirst = value;
            }
        }

        public XLUnicodeString strFooterFirst
        {
            get
            {
                return this._strFooterFirst;
            }
            set
            {
                this._strFooterFirst = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.HEADERFOOTER;
            }
        }

        public int Size
        {
            get
            {
                // The fixed part after the FrtHeader is 16 + 2 + 4 × 2 = 26 bytes. The FrtHeader
                // size and the four string sizes are added to it, and any null part throws
                // NullReferenceException.
                return ((((((((this._frtHeader.Size + 0x10) + 2) + 2) + 2) + 2) + 2) + this._strHeaderEven.Size) + this._strFooterEven.Size) + this._strHeaderFirst.Size + this._strFooterFirst.Size;
            }
        }
    }
}
