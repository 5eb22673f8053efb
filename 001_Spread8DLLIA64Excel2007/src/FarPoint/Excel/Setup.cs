/*
 * Reads and writes the BIFF8 page-setup record as a fixed 34-byte layout: five 16-bit values, a
 * 16-bit flags word, two 16-bit resolutions, two doubles and a 16-bit copy count. Read and Write
 * use the same order. Each property just stores or returns its field with no range checks, so any
 * value set is written exactly as given.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class Setup : IBiff8Structure
    {
        /// <summary>
        /// The first five 16-bit values are signed shorts, written back unchanged in this order:
        /// paper size, scale, start page, fit width and fit height.
        /// </summary>
        private short _paperSize;
        private short _scale;
        private short _pageStart;
        private short _fitWidth;
        private short _fitHeight;
        /// <summary>
        /// Each bool from here to _endNote maps to one bit of the flags word, from 0x1 for
        /// _leftToRight through 0x80 for _usePage, with _endNote at 0x200.
        /// </summary>
        private bool _leftToRight;
        private bool _isPortrait;
        private bool _noPls;
        private bool _noColor;
        private bool _draft;
        private bool _notes;
        private bool _noOrient;
        private bool _usePage;
        private bool _endNote;
        private short _iRes;
        private short _iVRes;
        /// <summary>
        /// These are two 8-byte IEEE doubles, which BinaryReader and BinaryWriter handle in
        /// little-endian form.
        /// </summary>
        private double _numHdr;
        private double _numFtr;
        private short _copies;

        public void Read(BinaryReader reader)
        {
            this._paperSize = reader.ReadInt16();
            this._scale = reader.ReadInt16();
            this._pageStart = reader.ReadInt16();
            this._fitWidth = reader.ReadInt16();
            this._fitHeight = reader.ReadInt16();
            // Example: a word of 0x0283 sets leftToRight (1), isPortrait (2), usePage (0x80) and
            // endNote (0x200), and leaves the rest false.
            short num = reader.ReadInt16();
            this._leftToRight = (num & 1) == 1;
            this._isPortrait = (num & 2) == 2;
            this._noPls = (num & 4) == 4;
            this._noColor = (num & 8) == 8;
            this._draft = (num & 0x10) == 0x10;
            this._notes = (num & 0x20) == 0x20;
            this._noOrient = (num & 0x40) == 0x40;
            this._usePage = (num & 0x80) == 0x80;
            this._endNote = (num & 0x200) == 0x200;
            // Bit 0x100 and the bits from 0x400 upward have no field, so they are lost here and
            // written back as zero.
            this._iRes = reader.ReadInt16();
            this._iVRes = reader.ReadInt16();
            this._numHdr = reader.ReadDouble();
            this._numFtr = reader.ReadDouble();
            this._copies = reader.ReadInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this._paperSize);
            writer.Write(this._scale);
            writer.Write(this._pageStart);
            writer.Write(this._fitWidth);
            writer.Write(this._fitHeight);
            // Because the word starts from zero, only the nine bits that Read decodes can be set.
            // The bit values mirror Read exactly, so a record that was read writes back the same
            // flags.
            short num = 0;
            if (this._leftToRight)
            {
                num = (short) (num | 1);
            }
            if (this._isPortrait)
            {
                num = (short) (num | 2);
            }
            if (this._noPls)
            {
                num = (short) (num | 4);
            }
            if (this._noColor)
            {
                num = (short) (num | 8);
            }
            if (this._draft)
            {
                num = (short) (num | 0x10);
            }
            if (this._notes)
            {
                num = (short) (num | 0x20);
            }
            if (this._noOrient)
            {
                num = (short) (num | 0x40);
            }
            if (this._usePage)
            {
                num = (short) (num | 0x80);
            }
            if (this._endNote)
            {
                num = (short) (num | 0x200);
            }
            writer.Write((short) num);
            // The resolutions follow the flags, and then come the two doubles, in the same order
            // Read consumes them.
            writer.Write(this._iRes);
            writer.Write(this._iVRes);
            writer.Write(this._numHdr);
            writer.Write(this._numFtr);
            writer.Write(this._copies);
        }

        public short paperSize
        {
            get
            {
                return this._paperSize;
            }
            set
            {
                this._paperSize = value;
            }
        }

        public short scale
        {
            get
            {
                return this._scale;
            }
            set
            {
                this._scale = value;
            }
        }

        public short pageStart
        {
            get
            {
                return this._pageStart;
            }
            set
            {
                this._pageStart = value;
            }
        }

        public short fitWidth
        {
            get
            {
                return this._fitWidth;
            }
            set
            {
                this._fitWidth = value;
            }
        }

        public short fitHeight
        {
            get
            {
                return this._fitHeight;
            }
            set
            {
                this._fitHeight = value;
            }
        }

        public bool leftToRight
        {
            get
            {
                return this._leftToRight;
            }
            set
            {
                this._leftToRight = value;
            }
        }

        public bool isPortrait
        {
            get
            {
                return this._isPortrait;
            }
            set
            {
                this._isPortrait = value;
            }
        }

        public bool noPls
        {
            get
            {
                return this._noPls;
            }
            set
            {
                this._noPls = value;
            }
        }

        public bool noColor
        {
            get
            {
                return this._noColor;
            }
            set
            {
                this._noColor = value;
            }
        }

        public bool draft
        {
            get
            {
                return this._draft;
            }
            set
            {
                this._draft = value;
            }
        }

        public bool notes
        {
            get
            {
                return this._notes;
            }
            set
            {
                this._notes = value;
            }
        }

        public bool noOrient
        {
            get
            {
                return this._noOrient;
            }
            set
            {
                this._noOrient = value;
            }
        }

        public bool usePage
        {
            get
            {
                return this._usePage;
            }
            set
            {
                this._usePage = value;
            }
        }

        public bool endNote
        {
            get
            {
                return this._endNote;
            }
            set
            {
                this._endNote = value;
            }
        }

        public short iRes
        {
            get
            {
                return this._iRes;
            }
            set
            {
                this._iRes = value;
            }
        }

        public short iVRes
        {
            get
            {
                return this._iVRes;
            }
            set
            {
                this._iVRes = value;
            }
        }

        public double numHdr
        {
            get
            {
                return this._numHdr;
            }
            set
            {
                this._numHdr = value;
            }
        }

        public double numFtr
        {
            get
            {
                return this._numFtr;
            }
            set
            {
                this._numFtr = value;
            }
        }

        public short copies
        {
            get
            {
                return this._copies;
            }
            set
            {
                this._copies = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.SETUP;
            }
        }

        public int Size
        {
            get
            {
                // 34 bytes = five shorts (10) + flags (2) + two resolutions (4) + two doubles (16)
                // + copies (2).
                return 34;
            }
        }
    }
}
