/*
 * Packs four chart border and key flags of a DAT record into one 16-bit word. Read splits bits 0
 * through 3 into separate bytes, and Write puts them back in the same positions, so a read
 * followed by a write keeps those four bits.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{
	using System.Drawing;
	using bf = System.Text.StringBuilder;

    [CLSCompliant(false)]
    public class Dat : IBiff8Structure
    {
        private byte hasBordHorz;
        public byte fHasBordHorz
        {
            get { return this.hasBordHorz; }
            set { this.hasBordHorz = value; }
        }
        private byte hasBordVert;
        public byte fHasBordVert
        {
            get { return this.hasBordVert; }
            set { this.hasBordVert = value; }
        }
        private byte hasBordOutline;
        public byte fHasBordOutline
        {
            get { return this.hasBordOutline; }
            set { this.hasBordOutline = value; }
        }
        private byte showSeriesKey;
        public byte fShowSeriesKey
        {
            get { return this.showSeriesKey; }
            set { this.showSeriesKey = value; }
        }

        public void Read(BinaryReader reader)
        {
            // Bits above bit 3 are dropped here and written back as zero.
            Int16 flags = reader.ReadInt16();
            // convert int16 to 4 values
            hasBordHorz = (Byte)(flags & 0x1);
            // Each flag is masked and shifted down to 0 or 1; e.g. flags 0x000A gives hasBordVert
            // 1 and showSeriesKey 1, and the other two 0.
            hasBordVert = (Byte)((flags & 0x2) >> 1);
            hasBordOutline = (Byte)((flags & 0x4) >> 2);
            showSeriesKey = (Byte)((flags & 0x8) >> 3);
        }

        public void Write(BinaryWriter writer)
        {
            // convert 4 values to int16
            Int32 flags = (((this.hasBordHorz) | (this.hasBordVert << 1)) | (this.hasBordOutline << 2)) | (this.showSeriesKey << 3);
            writer.Write((Int16)flags);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.DAT;
            }
        }

        public int Size
        {
            get
            {
                return 2;
            }
        }
    }
}
