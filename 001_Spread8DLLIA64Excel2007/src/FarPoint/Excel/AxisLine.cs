/*
 * Holds the AXISLINE chart record, a single 16-bit identifier that Read and Write move through a
 * stream as the 2 bytes Size reports.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the AXISLINE BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class AxisLine : IBiff8Structure
    {
        // id == 0 major gridlines
        // id == 1 minor gridlines
        // id == 2 axis line
        private short mId = 0;
        public short id
        {
            get
            {
                return this.mId;
            }
            set
            {
                this.mId = value;
            }
        }

        #region IBiff8Structure Members

        /// <summary>
        /// Reads exactly the 2 bytes Size reports. No range check is applied, so values other than
        /// the three listed above are kept as read.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.mId = reader.ReadInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((short)this.mId);
        }


        public BiffRec Type
        {
            get
            {
                return BiffRec.AXISLINE;
            }
        }

        public int Size
        {
            get
            {
                return 0x02;
            }
        }
        #endregion
    }
}
