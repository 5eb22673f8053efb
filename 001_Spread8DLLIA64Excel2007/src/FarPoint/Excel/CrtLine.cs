using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Describes the beginning of a line-type lead line (drop, high-low, or up-down bar).</summary>
    [CLSCompliant(false)]
    public class CrtLine : IBiff8Structure
    {
        private ushort _id;

        /// <summary>
        /// ID for the lead line. ID 0 specifies a drop bar, 1 a high low, and 2 an up down bar.
        /// </summary>
        public ushort id
        {
            set { this._id = value; }
            get { return _id; }
        }

        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            this._id = reader.ReadUInt16();
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._id);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.CRTLINE; }
        }

        /// <summary> Getting the crtLine size</summary>
        public int Size
        {
            get { return 2; }
        }
    } // end class CrtLine
} // end namespace FarPoint.Excel
