using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// BOF record body (MS-XLS 2.4.21), 16 bytes: the start of a substream.
    /// </summary>
    [CLSCompliant(false)]
    public class BOF : IBiff8Structure
    {
        private uint flags;
        private uint lastSaved;

        /// <summary>Version: 0x0600 is BIFF8, 0x0500 BIFF5/BIFF7.</summary>
        public ushort vers;
        /// <summary>Substream type: 0x0005 globals, 0x0010 worksheet, 0x0020 chart sheet, 0x0040 macro sheet.</summary>
        public ushort dt;
        public ushort rupBuild;
        public ushort rupYear;
        public byte verLowestBiff;

        public bool fWin
        {
            get { return (this.flags & 1) != 0; }
            set { this.flags = value ? this.flags | 1 : this.flags & ~1u; }
        }

        /// <summary>The highest version of the application that saved the file (4 bits).</summary>
        public byte verXLHigh
        {
            get { return (byte) ((this.flags >> 14) & 0xF); }
            set { this.flags = (this.flags & ~(0xFu << 14)) | ((uint) (value & 0xF) << 14); }
        }

        /// <summary>The version of the application that last saved the file (4 bits).</summary>
        public byte verLastXLSaved
        {
            get { return (byte) (this.lastSaved & 0xF); }
            set { this.lastSaved = (this.lastSaved & ~0xFu) | (uint) (value & 0xF); }
        }

        public void Read(BinaryReader reader)
        {
            this.vers = reader.ReadUInt16();
            this.dt = reader.ReadUInt16();
            this.rupBuild = reader.ReadUInt16();
            this.rupYear = reader.ReadUInt16();
            this.flags = reader.ReadUInt32();
            this.verLowestBiff = reader.ReadByte();
            this.lastSaved = (uint) (reader.ReadByte() | (reader.ReadByte() << 8) | (reader.ReadByte() << 16));
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.vers);
            writer.Write(this.dt);
            writer.Write(this.rupBuild);
            writer.Write(this.rupYear);
            writer.Write(this.flags);
            writer.Write(this.verLowestBiff);
            writer.Write((byte) this.lastSaved);
            writer.Write((byte) (this.lastSaved >> 8));
            writer.Write((byte) (this.lastSaved >> 16));
        }

        public BiffRec Type
        {
            get { return BiffRec.BOF; }
        }

        public int Size
        {
            get { return 16; }
        }
    }
}
