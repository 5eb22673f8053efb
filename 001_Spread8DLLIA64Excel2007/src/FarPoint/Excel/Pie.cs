using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Describes the amount of rotation in the first pie slice, and
    /// the diameter of the second pie if the pie has a hole in it.</summary>
    [CLSCompliant(false)]
    public class Pie : IBiff8Structure
    {
        private ushort _anStart;
        private ushort _pcDonut;
        private bool _fHasShadow;
        private bool _fShowLdrLines;

        /// <summary>
        /// Angle of the first pie slice. 
        /// Must be larger than or equal to 0 and smaller than or equal to 360.
        /// </summary>
        public ushort anStart
        {
            set 
            {
                if ((value < 0) || (value > 360))
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.AngleOutOfRange"));
                this._anStart = value;
            }
            get { return _anStart; }
        }
        /// <summary>
        /// Ratio of the inner diameter to the inner pie. 
        /// </summary>
        public ushort pcDonut
        {
            set { this._pcDonut = value; }
            get { return _pcDonut; }
        }
        /// <summary>
        /// Whether to display shadow behind chart borders and points.
        /// </summary>
        public bool fHasShadow
        {
            set { this._fHasShadow = value; }
            get { return _fHasShadow; }
        }
        /// <summary>
        /// Whether to show leader lines connecting a data label to a point
        /// that has been moved away from the pie edge.
        /// </summary>
        public bool fShowLdrLines
        {
            set { this._fShowLdrLines = value; }
            get { return _fShowLdrLines; }
        }
        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            this._anStart = reader.ReadUInt16();
            this._pcDonut = reader.ReadUInt16();
            short flags = reader.ReadInt16();
            this._fHasShadow = ((flags & 0x0001) == 0x0001);
            this._fShowLdrLines = ((flags & 0x0002) == 0x0002);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._anStart);
            writer.Write(this._pcDonut);
            short flags = 0;
            if (this._fHasShadow) flags |= 0x0001;
            if (this._fShowLdrLines) flags |= 0x0002;
            writer.Write(flags);
        }

        /// <summary> Gettting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.PIE; }
        }

        /// <summary>Getting the pie size </summary>
        public int Size
        {
            get { return 6; }
        }
    } // end class Pie
} // end namespace FarPoint.Excel
