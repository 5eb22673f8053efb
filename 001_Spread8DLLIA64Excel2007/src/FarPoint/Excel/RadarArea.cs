using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Specifies radar area chart type properties that are not
    /// properties of an individual series. </summary>
    [CLSCompliant(false)]
    public class RadarArea : IBiff8Structure
    {
        private byte _fRdrAxLab;
        private byte _fHasShadow;

        /// <summary>
        /// Whether to display axis labels.
        /// </summary>
        public byte fRdrAxLab
        {
            set { this._fRdrAxLab = value; }
            get { return _fRdrAxLab; }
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
            this._fRdrAxLab = (byte)(flags & 0x01);
            this._fHasShadow = (byte)((flags & 0x02) >> 1);
            reader.ReadInt16();  // unusd
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            int flags = this._fRdrAxLab | (this._fHasShadow << 1);
            writer.Write(flags);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.RADATAREA; }
        }

        /// <summary>Getting the radarArea size</summary>
        public int Size
        {
            get { return 4; }
        }
    } // end class RadarArea
} // end namespace FarPoint.Excel
