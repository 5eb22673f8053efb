using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Specifies area chart-type properties that are not properties of an individual series.</summary>
    [CLSCompliant(false)]
    public class Area : IBiff8Structure
    {
        private byte _fStacked;
        private byte _f100;
        private byte _fHasShadow;

        /// <summary>
        /// Whether to stack the values in each category.
        /// </summary>
        public byte fStacked
        {
            set { this._fStacked = value; }
            get { return _fStacked; }
        }
        /// <summary>
        /// Whether to scale the values by the total value.
        /// </summary>
        public byte f100
        {
            set { this._f100 = value; }
            get { return _f100; }
        }
        /// <summary>
        /// Whether to display shadow behind the chart's borders.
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
            if ((this._fStacked == 0) && (this._f100 != 0))
                throw new ArgumentException(ExceptionStrings.ResourceManager.GetString("PriraLio.IncorrectF100Field"));  // F100 must be 0 if fStacked is 0.
            this._fHasShadow = (byte)((flags & 0x04) >> 2);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            int flags = this._fStacked | (this._f100 << 1) | (this._fHasShadow << 2);
            writer.Write((short)flags);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.AREA; }
        }

        /// <summary> Getting the area size </summary>
        public int Size
        {
            get { return 2; }
        }

    } // end class Area
} // end namespace FarPoint.Excel
