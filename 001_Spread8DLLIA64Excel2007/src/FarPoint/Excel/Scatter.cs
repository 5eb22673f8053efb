using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Specifies scatter-chart type properties that are not part of an individual series.</summary>
    [CLSCompliant(false)]
    public class Scatter : IBiff8Structure
    {
        private ushort _pcBubbleSizeRatio;
        private ushort _wBubbleSize;
        private byte _fBubbles;
        private byte _fShowNegBubbles;
        private byte _fHasShadow;

        /// <summary>
        /// Percent of the maximum bubble size to use for scaling.
        /// </summary>
        public ushort pcBubbleSizeRatio
        {
            set 
            {
                if ((value < 0) || (value > 300))
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.PcBubbleSizeRatioFieldOutOfRange"));
                this._pcBubbleSizeRatio = value;
            }
            get { return _pcBubbleSizeRatio; }
        }
        /// <summary>
        /// Size of the largest bubble.
        /// </summary>
        public ushort wBubbleSize
        {
            set { this._wBubbleSize = value; }
            get { return _wBubbleSize; }
        }
        /// <summary>
        /// Whether to display the chart as bubbles.
        /// </summary>
        public byte fBubbles
        {
            set { this._fBubbles = value; }
            get { return _fBubbles; }
        }
        /// <summary>
        /// Whether to display the negative bubbles.
        /// </summary>
        public byte fShowNegBubbles
        {
            set { this._fShowNegBubbles = value; }
            get { return _fShowNegBubbles; }
        }
        /// <summary>
        /// Whether to display shadow behind the bubbles.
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
            this._pcBubbleSizeRatio = reader.ReadUInt16();
            this._wBubbleSize = reader.ReadUInt16();
            short flags = reader.ReadInt16();
            this._fBubbles = (byte)(flags & 0x01);
            this._fShowNegBubbles = (byte)((flags & 0x02) >> 1);
            this._fHasShadow = (byte)((flags & 0x04) >> 2);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._pcBubbleSizeRatio);
            writer.Write(this._wBubbleSize);
            short flags = (short)(this._fBubbles | (this._fShowNegBubbles << 1) | (this._fHasShadow << 2));
            writer.Write((short)flags);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.SCATTER; }
        }

        /// <summary> Getting the scatter size </summary>
        public int Size
        {
            get { return 6; }
        }

    } // end class Scatter
} // end namespace FarPoint.Excel
