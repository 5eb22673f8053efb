using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Describes properties that appear on a drop bar, high low line, or up down bar.</summary>
    [CLSCompliant(false)]
    public class DropBar : IBiff8Structure
    {
        private short _pcGap;

        /// <summary>
        /// Amount of space between the categories.
        /// </summary>
        public short pcGap
        {
            set
            {
                if ((value < 0) || (value > 500))
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.PcGapOutOfRangeInDropBar"));    // must be >=0 and <=500
                this._pcGap = value;
            }
            get { return _pcGap; }
        }

        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            this._pcGap = reader.ReadInt16();
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._pcGap);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.DROPBAR; }
        }

        /// <summary> Getting the dropBar size</summary>
        public int Size
        {
            get { return 2; }
        }

    } // end class DropBar
} // end namespace FarPoint.Excel
