/*
 * Holds the IFMTRECORD record, a single unsigned 16-bit index that defaults to 0. Read and Write
 * move it through a stream as the 2 bytes Size reports.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the IFMTRECORD BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class IFmtRecord : IBiff8Structure
    {
        private ushort mifmt = 0;

        public ushort ifmt
        {
            get
            {
                return this.mifmt;
            }
            set
            {
                this.mifmt = value;
            }
        }

        #region IBiff8Structure Members

        public void Read(BinaryReader reader)
        {
            // BinaryReader reads the 2 bytes little-endian, and the value is stored without any
            // check.
            this.mifmt = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)this.mifmt);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.IFMTRECORD;
            }
        }

        public int Size
        {
            get
            {
                return 0x2;
            }
        }
        #endregion
    }
}
