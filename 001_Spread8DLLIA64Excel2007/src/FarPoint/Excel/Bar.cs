using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Specifies bar-type properties that are not properties of an individual series.</summary>
    [CLSCompliant(false)]
    public class Bar : IBiff8Structure
    {
        private short _pcOverlap;
        private ushort _pcGap;
        private byte _fTranspose;
        private byte _fStacked;
        private byte _f100;
        private byte _fHasShadow;

        /// <summary>
        /// Percentage of overlap between bar and bars from the same category.
        /// </summary>
        public short pcOverlap
        {
            set 
            {
                if ((value < -100) || (value > 100 ))
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.PcOverlapOutOfRange"));
                this._pcOverlap = (short)-value;
            }
            get { return (short)-_pcOverlap; }
        }
        /// <summary>
        /// Amount of space between categories, expressed as a percentage of the bar width.
        /// </summary>
        public ushort pcGap
        {
            set
            {
                if (value > 500)
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.PcGapOutOfRange"));
                this._pcGap = value;
            }
            get { return _pcGap; }
        }
        /// <summary>
        /// Whether bars are displayed horizontally.
        /// </summary>
        public byte fTranspose
        {
            set { this._fTranspose = value; }
            get { return _fTranspose; }
        }
        /// <summary>
        /// Whether the bars in a series are stacked.
        /// </summary>
        public byte fStacked
        {
            set { this._fStacked = value; }
            get { return _fStacked; }
        }
        /// <summary>
        /// Whether to scale a percentage of the value each bar represents.
        /// </summary>
        public byte f100
        {
            set { this._f100 = value; }
            get { return _f100; }
        }
        /// <summary>
        /// Whether to display shadow.
        /// </summary>
        public byte fHasShadow
        {
            set { this._fHasShadow = value; }
            get { return _fHasShadow; }
        }
        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            this._pcOverlap = reader.ReadInt16();
            this._pcGap = reader.ReadUInt16();
            short flags = reader.ReadInt16();
            this._fTranspose = (byte)(flags & 0x01);
            this._fStacked = (byte)((flags & 0x02) >> 1);
            this._f100 = (byte)((flags & 0x04) >> 2);
            this._fHasShadow = (byte)((flags & 0x08) >> 3);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._pcOverlap);
            writer.Write(this._pcGap);
            short flags = (short)(this._fTranspose | (this._fStacked << 1) | (this._f100 << 2) | (this._fHasShadow << 3));
            writer.Write((short)flags);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.BAR; }
        }

        /// <summary> Getting the bar size </summary>
        public int Size
        {
            get { return 6; }
        }

    } // end class Bar
} // end namespace FarPoint.Excel
