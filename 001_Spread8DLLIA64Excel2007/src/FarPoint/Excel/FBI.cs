/*
 * Reads and writes a BIFF8 font-basis record with this layout, in order: three 16-bit measures, a
 * 16-bit value that may only be 0 or 1, then a FontIndex. Read assigns the three measures through
 * their property setters, so out-of-range values in the stream throw ArgumentOutOfRangeException
 * during the read. The FontIndex is stored straight into its field and skips the check in the
 * fontIndex setter.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class FBI : IBiff8Structure
    {
        private ushort _dmixBasis;
        private ushort _dmiyBasis;
        private ushort _twpHeightBasis;
        private bool _scab;
        private FontIndex _fontIndex;

        public void Read(BinaryReader reader)
        {
            this.dmixBasis = reader.ReadUInt16();
            this.dmiyBasis = reader.ReadUInt16();
            this.twpHeightBasis = reader.ReadUInt16();
            int num = reader.ReadInt16();
            // Only 0 and 1 are accepted. Any other value throws before scab is set, leaving the
            // FontIndex unread.
            if (num != 0)
            {
                if (num != 1)
                {
                    throw new ArgumentOutOfRangeException("FBI", "scab");
                }
            }
            // A stored 0 makes scab true and a stored 1 makes it false. Write applies the reverse
            // mapping, so a value that was read writes back unchanged.
            this.scab = num == 0;
            this._fontIndex = new FontIndex();
            this._fontIndex.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.dmixBasis);
            writer.Write(this.dmiyBasis);
            writer.Write(this.twpHeightBasis);
            if (this.scab)
            {
                writer.Write((short) 0);
            }
            else
            {
                writer.Write((short) 1);
            }
            // A null FontIndex is skipped, so fewer bytes are then written than Size reports.
            if (this._fontIndex != null)
            {
                this._fontIndex.Write(writer);
            }
        }

        public ushort dmixBasis
        {
            get
            {
                return this._dmixBasis;
            }
            set
            {
                // Since value is a ushort, the accepted range is 0 to 0x7FFF (32767). For example,
                // 0x8000 throws.
                if ((value < 0) || (value > 0x7fff))
                {
                    throw new ArgumentOutOfRangeException("FBI", "dmixBasis");
                }
                this._dmixBasis = value;
            }
        }

        public ushort dmiyBasis
        {
            get
            {
                return this._dmiyBasis;
            }
            set
            {
                if ((value < 0) || (value > 0x7fff))
                {
                    throw new ArgumentOutOfRangeException("FBI", "dmiyBasis");
                }
                this._dmiyBasis = value;
            }
        }

        public ushort twpHeightBasis
        {
            get
            {
                return this._twpHeightBasis;
            }
            set
            {
                // Accepted values run from 20 through 0x1FF4 (8180) inclusive, so 19 or 8181
                // throws.
                if ((value < 20) || (value > 0x1ff4))
                {
                    throw new ArgumentOutOfRangeException("FBI", "twpHeightBasis");
                }
                this._twpHeightBasis = value;
            }
        }

        public bool scab
        {
            get
            {
                return this._scab;
            }
            set
            {
                this._scab = value;
            }
        }

        public FontIndex fontIndex
        {
            get
            {
                return this._fontIndex;
            }
            set
            {
                // ifnt must be from 0 to 0xFF (255). A null value throws when ifnt is read.
                if ((value.ifnt < 0) || (value.ifnt > 0xff))
                {
                    throw new ArgumentOutOfRangeException("FBI", "fontIndex");
                }
                this._fontIndex = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.FBI;
            }
        }

        public int Size
        {
            get
            {
                // The size is fixed at 10 whether or not a FontIndex is set. The four 16-bit
                // values written before it account for 8 of those bytes.
                return 10;
            }
        }
    }
}
