using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Specifies properties for a 3D chart that are not part
    /// of an individual series.</summary>
    [CLSCompliant(false)]
    public class Chart3D : IBiff8Structure
    {
        private short _anRot;
        private short _anElev;
        private short _pcDist;
        private ushort _pcHeigh;
        private short _pcDepth;
        private ushort _pcGap;
        private byte _fPerspective;
        private byte _fCluster;
        private byte _f3DScaling;
        private byte _fNotPieChart;
        private byte _fWalls2D;

        /// <summary>
        /// How much the chart is rotated.
        /// </summary>
        public short anRot
        {
            set
            {
                if ((value < 0) || (value > 360))
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.AnRotOutOfRange"));  // Must be >= 0 and <= 360
                this._anRot = value;
            }
            get { return _anRot; }
        }
        /// <summary>
        /// How much the observer's view is elevated.
        /// </summary>
        public short anElev
        {
            set 
            {
                if ((value < -90) || (value > 90))
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.AnElevOutOfRange"));     // Must be >= -90 and <= 90.
                this._anElev = value;
            }
            get { return _anElev; }
        }
        /// <summary>
        /// Distance between the observer and the chart.
        /// </summary>
        public short pcDist
        {
            set 
            {
                if ((value < 0) || (value > 200)) 
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.PcDistOutOfRange"));         // Must be >=0 and <= 200.
                this._pcDist = value;
            }
            get { return _pcDist; }
        }
        /// <summary>
        /// Height of the chart as a percentage of maximum possible value.
        /// </summary>
        public ushort pcHeigh
        {
            set
            {
                if ((value < 5) || (value >= 65535)) 
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.PcHeightOutOfRange"));    // Must be >= 5 and < 65535
                this._pcHeigh = value;
            }
            get { return _pcHeigh; }
        }
        /// <summary>
        /// Depth of the chart as a percetage of the height of the chart.
        /// </summary>
        public short pcDepth
        {
            set
            {
                if ((value < 1) || (value > 2000)) 
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.PcDepthOutOfRange"));     // Must be >= 1 and <= 2000.
                this._pcDepth = value;
            }
            get { return _pcDepth; }
        }
        /// <summary>
        /// Depth between series as a percetage of the width of a series. Must be >= 0 and <= 500.
        /// </summary>
        public ushort pcGap
        {
            set
            {
                if (value > 500) 
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.PcGapOutOfRangeInChart3D"));      // Must be >= 0 and <= 500.
                this._pcGap = value;
            }
            get { return _pcGap; }
        }
        /// <summary>
        /// Whether to display difference in appearance between closer and further objects.
        /// </summary>
        public byte fPerspective
        {
            set { this._fPerspective = value; }
            get { return _fPerspective; }
        }
        /// <summary>
        /// Whether to display all the values in a category as a set rather than by series.
        /// </summary>
        public byte fCluster
        {
            set { this._fCluster = value; }
            get { return _fCluster; }
        }
        /// <summary>
        /// Whether to display the chart series axis label. 
        /// </summary>
        public byte f3DScaling
        {
            set { this._f3DScaling = value; }
            get { return _f3DScaling; }
        }
        /// <summary>
        /// Whether to display a category axis.
        /// </summary>
        public byte fNotPieChart
        {
            set { this._fNotPieChart = value; }
            get { return _fNotPieChart; }
        }
        /// <summary>
        /// Whether to embed the walls of the chart with no axis.
        /// </summary>
        public byte fWalls2D
        {
            set { this._fWalls2D = value; }
            get { return _fWalls2D; }
        }

        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            this._anRot = reader.ReadInt16();
            this._anElev = reader.ReadInt16();
            this._pcDist = reader.ReadInt16();
            this._pcHeigh = reader.ReadUInt16();
            this._pcDepth = reader.ReadInt16();
            this._pcGap = reader.ReadUInt16();
            short flags = reader.ReadInt16();
            this._fPerspective = (byte)(flags & 0x01);
            this._fCluster = (byte)((flags & 0x02) >> 1);
            this._f3DScaling = (byte)((flags & 0x04) >> 2);
            this._fNotPieChart = (byte)((flags & 0x10) >> 4);
            this._fWalls2D = (byte)((flags & 0x20) >> 5);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._anRot);
            writer.Write(this._anElev);
            writer.Write(this._pcDist);
            writer.Write(this._pcHeigh);
            writer.Write(this._pcDepth);
            writer.Write(this._pcGap);
            int flags = this._fPerspective | (this._fCluster << 1) | (this._f3DScaling << 2) | (this._fNotPieChart << 4) | (this._fWalls2D << 5);
            writer.Write((short)flags);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.CHART3D; }
        }

        /// <summary> Getting the chart3d size</summary>
        public int Size
        {
            get { return 14; }
        }
    } // end class Chart3D
} // end namespace FarPoint.Excel
