using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Specifies properties of a secondary pie or bar from a pie
    /// of pie or bar of pie chart.</summary>
    [CLSCompliant(false)]
    public class BopPop : IBiff8Structure
    {
        private byte _pst;
        private byte _fAutoSplit;
        private short _split;
        private short _iSplitPos;
        private short _pcSplitPercent;
        private short _pcPie2Size;
        private short _pcGap;
        private double _numSplitValue;
        private byte _fHasShadow;

        /// <summary>
        /// A pie or bar from the pie of pie or bar of pie chart.
        /// </summary>
        public byte pst
        {
            set
            {
                if ((value != 1) && (value != 2)) 
                    throw new ArgumentException(ExceptionStrings.ResourceManager.GetString("PriraLio.IncorrectValue"));
                this._pst = value;
            }
            get { return _pst; }
        }
        /// <summary>
        /// Whether to automatically split the values into primary and secondary pie or bars.
        /// </summary>
        public byte fAutoSplit
        {
            set 
            {
                if (value > 1) 
                    throw new ArgumentException(ExceptionStrings.ResourceManager.GetString("PriraLio.IncorrectValue"));
                this._fAutoSplit = value;
            }
            get { return _fAutoSplit; }
        }
        /// <summary>
        /// How the split between pies is decided.
        /// </summary>
        public short split
        {
            set
            {
                if (value > 3) 
                    throw new ArgumentException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueIsGreaterThan3"));
                this._split = value;
            }
            get { return _split; }
        }
        /// <summary>
        /// Must be greater than or equal to 0 and less than or equal to 32000.
        /// </summary>
        public short iSplitPos
        {
            set
            {
                if ((value < 0) || (value > 32000))
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfRange"));
                this._iSplitPos = value;
            }
            get { return _iSplitPos; }
        }
        /// <summary>
        /// Percentage of the custom pie's points that is in the secondary pie.
        /// </summary>
        public short pcSplitPercent
        {
            set { this._pcSplitPercent = value; }
            get { return _pcSplitPercent; }
        }
        /// <summary>
        /// Percentage of the size of the primary pie that the secondary pie size must be.
        /// Must be grater than or equal to 5 and less than or equal to 200.
        /// </summary>
        public short pcPie2Size
        {
            set 
            {
                if ((value < 5) || (value > 200))
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfRange"));
                this._pcPie2Size = value;
            }
            get { return _pcPie2Size; }
        }
        /// <summary>
        /// Percentage of the size of the primary pie that is used for gaps between the two pies. 
        /// Must be greater than or equal to 0 and less than or equal to 500.
        /// </summary>
        public short pcGap
        {
            set 
            {
                if ((value < 0) || (value > 500))
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfRange"));
                this._pcGap = value;
            }
            get { return _pcGap; }
        }
        /// <summary>
        /// Point where the split between the primary and secondary pie is taken.
        /// </summary>
        public double numSplitValue
        {
            set { this._numSplitValue = value; }
            get { return _numSplitValue; }
        }
        /// <summary>
        /// Whether to display shadow behind the points.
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
            this._pst = reader.ReadByte();
            this._fAutoSplit = reader.ReadByte();
            this._split = reader.ReadInt16();
            this._iSplitPos = reader.ReadInt16();
            this._pcSplitPercent = reader.ReadInt16();
            this._pcPie2Size = reader.ReadInt16();
            this._pcGap = reader.ReadInt16();
            this._numSplitValue = reader.ReadDouble();
            short flags = reader.ReadInt16();
            this._fHasShadow = (byte)(flags & 0x01);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._pst);
            writer.Write(this._fAutoSplit);
            writer.Write(this._split);
            writer.Write(this._iSplitPos);
            writer.Write(this._pcSplitPercent);
            writer.Write(this._pcPie2Size);
            writer.Write(this._pcGap);
            writer.Write(this._numSplitValue);
            writer.Write((short)this._fHasShadow);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.BOPPOP; }
        }

        /// <summary> Getting the bopPop size </summary>
        public int Size
        {
            get { return 22; }
        }

    } // end class BopPop
} // end namespace FarPoint.Excel
