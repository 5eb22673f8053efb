using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>Contains a floating-point value that holds an axis multiplier.</summary>
    [CLSCompliant(false)]
    public class YMult : IBiff8Structure
    {
        private FrtHeaderOld frtHdr;
        private short _axmid;
        private double _numLabelMultiplier;
        private byte _fAutoShowMultiplier;
        private byte fBeingEdited;

        /// <summary>
        /// FrtHeaderOnld value for class YMult.
        /// </summary>
        public FrtHeaderOld frtHeaderOld
        {
            set { this.frtHdr = value; }
            get { return frtHdr; }
        }

        /// <summary>
        /// Type of the axis. 
        /// </summary>
        public short axmid
        {
            set { this._axmid = value; }
            get { return _axmid; }
        }
        
        /// <summary>
        /// Any axis multiplier defined for this axis
        /// </summary>
        public double numLabelMultiplier
        {
            set { this._numLabelMultiplier = value; }
            get { return _numLabelMultiplier; }
        }
        /// <summary>
        /// Automatically sets the axis values multiplier based on axis scaling.
        /// </summary>
        public byte fAutoShowMultiplier
        {
            set { this._fAutoShowMultiplier = value; }
            get { return _fAutoShowMultiplier; }
        }
        /// <summary>
        /// Whether the YMult record is being edited by the user.
        /// </summary>
        public byte fBeingEditted
        {
            set { this.fBeingEdited = value; }
            get { return fBeingEdited; }
        }

        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            this.frtHdr = new FrtHeaderOld();
            this.frtHdr.Read(reader);
            this._axmid = reader.ReadInt16();
            this._numLabelMultiplier = reader.ReadDouble();
            short flags = reader.ReadInt16();
            this._fAutoShowMultiplier = (byte)((flags & 0x02) >> 1);
            this.fBeingEdited = (byte)((flags & 0x04) >> 2);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write( BinaryWriter writer ) 
        {
            if (this.frtHdr != null)
                this.frtHdr.Write(writer);
            writer.Write(this._axmid);
            writer.Write(this._numLabelMultiplier);
            int flags = 0x0001 | (this._fAutoShowMultiplier << 1) | (this.fBeingEdited << 2);
            writer.Write((short)flags);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.YMULT; }
        }

        /// <summary> Getting the FrtHeader size </summary>
        public int Size
        {
            get
            {
                int baseSize = 12;  // 2 for axmid, 8 for numLabelMultiplier and 2 for flags
                baseSize += (this.frtHdr == null) ? 0 : this.frtHdr.Size;
                return baseSize;
            }
        }

    } // end class YMult
} // end namespace FarPoint.Excel
