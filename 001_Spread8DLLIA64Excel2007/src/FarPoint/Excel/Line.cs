using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Specifies line-type properties that are not properties of an individual series.</summary>
    [CLSCompliant(false)]
    public class Line : IBiff8Structure
    {
        private byte _fStacked;
        private byte _f100;
        private byte _fHasShadow;

        /// <summary>
        /// Whether to stack the series on top of each other.
        /// </summary>
        public byte fStacked
        {
            set { this._fStacked = value; }
            get { return _fStacked; }
        }
        /// <summary>
        /// Whether to scale each series as a percentage of the total value.
        /// </summary>
        public byte f100
        {
            set { this._f100 = value; }
            get { return _f100; }
        }
        /// <summary>
        /// Whether to display shadow behind chart lines.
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
            short flags = reader.ReadInt16();
            this._fStacked = (byte)(flags & 0x01);
            this._f100 = (byte)((flags & 0x02) >> 1);
            this._fHasShadow = (byte)((flags & 0x04) >> 2);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            short flags = (short)(this._fStacked | (this._f100 << 1) | (this._fHasShadow << 2));
            writer.Write((short)flags);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.LINE; }
        }

        /// <summary> Getting the line size </summary>
        public int Size
        {
            get { return 2; }
        }
    } // end class Line
} // end namespace FarPoint.Excel
