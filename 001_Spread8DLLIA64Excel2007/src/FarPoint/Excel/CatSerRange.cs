/*
 * Holds one CATSERRANGE chart record and converts it to and from its 8-byte binary form. The
 * record has a crossing value, label and tick-mark frequencies, and three on/off flags. Read
 * splits a packed flag word into one byte per flag, and Write packs those bytes back into the same
 * bit positions, so the three flag bits survive a read followed by a write. The property setters
 * range-check the two frequencies, but Read fills the fields directly without checks.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the CATSERRANGE BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class CatSerRange : IBiff8Structure
    {
        // Crossing of second category axis
        private short miCross;
        // 0 - 31999 : frequency of labels
        // 32000 - 32767 : Undocumented 
        private short miLabel;
        // 0 - 31999 : frequency of tick marks
        // 32000 - 32767 : Undocumented
        private short miMark;
        private byte mfBetween;
        private byte mfMaxCross;
        private byte mfReverse;

        public short catCross
        {
            get
            {
                return this.miCross;
            }
            set
            {
                this.miCross = value;
            }
        }

        public short catLabel
        {
            get
            {
                return this.miLabel;
            }
            set
            {
                // Accepts only 1 through 31999 and throws otherwise. Zero and the 32000 to 32767
                // band noted on the field cannot be set through this property, although Read can
                // store them.
                if (value < 1 || value > 31999)
                {
                    throw (new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.CatLabelFieldOutOfRange")));
                }
                this.miLabel = value;
            }
        }

        public short catMark
        {
            get
            {
                return this.miMark;
            }
            set
            {
                // Applies the same 1 to 31999 check as catLabel and reuses its message key.
                if (value < 1 || value > 31999)
                {
                    throw (new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.CatLabelFieldOutOfRange")));
                }
                this.miMark = value;
            }
        }

        public byte fBetween
        {
            get
            {
                return this.mfBetween;
            }
            set
            {
                this.mfBetween = value;
            }
        }

        public byte fMaxCross
        {
            get
            {
                return this.mfMaxCross;
            }
            set
            {
                this.mfMaxCross = value;
            }
        }

        public byte fReverse
        {
            get
            {
                return this.mfReverse;
            }
            set
            {
                this.mfReverse = value;
            }
        }

        #region IBiff8Structure Members

        public void Read(BinaryReader reader)
        {
            this.miCross = reader.ReadInt16();
            this.miLabel = reader.ReadInt16();
            this.miMark = reader.ReadInt16();

            // Bit 0 is fBetween, bit 1 is fMaxCross and bit 2 is fReverse. For example, a word of
            // 0x0005 gives fBetween 1, fMaxCross 0 and fReverse 1. Higher bits are not kept.
            ushort wFlags = reader.ReadUInt16();
            this.mfBetween = (byte)((wFlags & 0x0001) >> 0);
            this.mfMaxCross = (byte)((wFlags & 0x0002) >> 1);
            this.mfReverse = (byte)((wFlags & 0x0004) >> 2);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((short)this.miCross);
            writer.Write((short)this.miLabel);
            writer.Write((short)this.miMark);

            // Each flag byte is expected to be 0 or 1. Its value is shifted straight into the
            // word, so a larger value would spill into the next flag's bit.
            ushort wFlags = 0;
            wFlags |= (ushort)(this.mfBetween << 0);
            wFlags |= (ushort)(this.mfMaxCross << 1);
            wFlags |= (ushort)(this.mfReverse << 2);
            writer.Write((ushort)wFlags);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.CATSERRANGE;
            }
        }

        public int Size
        {
            get
            {
                // Three 2-byte shorts plus the 2-byte flag word.
                return 0x08;
            }
        }
        #endregion
    }
}
