using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// BOUNDSHEET record body (MS-XLS 2.4.28): where a sheet's substream starts, its visibility, type and name.
    /// </summary>
    [CLSCompliant(false)]
    public class BoundSheet8 : IBiff8Structure
    {
        /// <summary>Stream position of the sheet's BOF record.</summary>
        public uint lbPlyPos;
        /// <summary>Visibility: 0 visible, 1 hidden, 2 very hidden (2 bits of the byte).</summary>
        public byte hsState;
        /// <summary>Sheet type: 0 worksheet or dialog sheet, 1 macro sheet, 2 chart sheet, 6 VBA module.</summary>
        public byte dt;
        public ShortXLUnicodeString stName = new ShortXLUnicodeString();

        public void Read(BinaryReader reader)
        {
            this.lbPlyPos = reader.ReadUInt32();
            this.hsState = reader.ReadByte();
            this.dt = reader.ReadByte();
            this.stName = new ShortXLUnicodeString();
            this.stName.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.lbPlyPos);
            writer.Write(this.hsState);
            writer.Write(this.dt);
            this.stName.Write(writer);
        }

        public BiffRec Type
        {
            get { return BiffRec.BOUNDSHEET; }
        }

        public int Size
        {
            get { return 6 + this.stName.Size; }
        }
    }
}
