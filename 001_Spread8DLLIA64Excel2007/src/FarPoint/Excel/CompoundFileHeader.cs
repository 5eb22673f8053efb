/*
 * Holds the fixed header of a compound file: the version, the sector sizes and where the FAT,
 * directory, mini FAT and DIFAT start. ReadFromStream and WriteToStream move it field by field in
 * the same order. The defaults describe a new file with 512-byte sectors and 64-byte mini sectors,
 * and Clone gives a shallow copy.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{

    internal class CompoundFileHeader
    {
        public static int SECTOR_SIZE = 512;
        /// <summary>
        /// The header has room for exactly this many DIFAT entries.
        /// </summary>
        public static int HEADER_DIFAT_COUNT = 109;

        private ulong _signature = CompoundFile.Signature;
        private int _classId1;
        private int _classId2;
        private int _classId3;
        private int _classId4;
        private ushort _minorVersion = 62;
        private ushort _majorVersion = 3;
        private ushort _byteOrder = 65534;
        private short _sectorShift = 9;
        private int _miniSectorShift = 6;
        private int _reserved1;
        private short _reserved2;
        private short _reserved3;
        private int _fatSectorCount;
        private int _firstDirectorySector;
        private int _transactionSignature;
        private int _miniStreamCutoff = 4096;
        /// <summary>
        /// Both chains start out empty, marked with CompoundFile.EndOfChain.
        /// </summary>
        private int _firstMiniFatSector = CompoundFile.EndOfChain;
        private int _miniFatSectorCount;
        private int _firstDifatSector = CompoundFile.EndOfChain;
        public int difatSectorCount;
        public int[] difat = new int[0];

        public int SectorSize
        {
            // 2 raised to the shift, so the default shift of 9 gives 512 bytes.
            get { return Convert.ToInt32(Math.Pow(2d, (double)this._sectorShift)); }
        }
        public int MiniSectorSize
        {
            // The default shift of 6 gives 64 bytes.
            get { return Convert.ToInt32(Math.Pow(2d, (double)this._miniSectorShift)); }
        }
        public int FatSectorCount
        {
            get { return this._fatSectorCount; }
            set { this._fatSectorCount = value; }
        }
        public int FirstDirectorySector
        {
            get { return this._firstDirectorySector; }
            set { this._firstDirectorySector = value; }
        }
        public int MiniStreamCutoff
        {
            get { return this._miniStreamCutoff; }
        }
        public int FirstMiniFatSector
        {
            get { return this._firstMiniFatSector; }
            set { this._firstMiniFatSector = value; }
        }
        public int MiniFatSectorCount
        {
            get { return this._miniFatSectorCount; }
            set { this._miniFatSectorCount = value; }
        }
        public int FirstDifatSector
        {
            get { return this._firstDifatSector; }
            set { this._firstDifatSector = value; }
        }
        /// <summary>
        /// Write-only; the value is read back through the public difatSectorCount field.
        /// </summary>
        public int DifatSectorCount
        {
            set { this.difatSectorCount = value; }
        }
        public int[] Difat
        {
            get { return this.difat; }
            set { this.difat = value; }
        }

        public void ReadFromStream(System.IO.BinaryReader br)
        {
            this._signature = br.ReadUInt64();
            this._classId1 = br.ReadInt32();
            this._classId2 = br.ReadInt32();
            this._classId3 = br.ReadInt32();
            this._classId4 = br.ReadInt32();
            this._minorVersion = br.ReadUInt16();
            this._majorVersion = br.ReadUInt16();

            // Versions above 3 are refused by throwing before any later field is read.
            if (this._majorVersion > 3u)
            {
                throw new Exception(string.Format(ExceptionStrings.ResourceManager.GetString("PriraLio.CompressionVersionNotSupported"), this._majorVersion));
            }
            this._byteOrder = br.ReadUInt16();
            this._sectorShift = br.ReadInt16();
            this._miniSectorShift = br.ReadInt32();
            this._reserved1 = br.ReadInt32();
            this._reserved2 = br.ReadInt16();
            this._reserved3 = br.ReadInt16();
            this._fatSectorCount = br.ReadInt32();
            this._firstDirectorySector = br.ReadInt32();
            this._transactionSignature = br.ReadInt32();
            this._miniStreamCutoff = br.ReadInt32();
            this._firstMiniFatSector = br.ReadInt32();
            this._miniFatSectorCount = br.ReadInt32();
            this._firstDifatSector = br.ReadInt32();
            this.difatSectorCount = br.ReadInt32();

            // Reads only as many entries as there are FAT sectors, capped at 109. With 3 FAT
            // sectors the array holds 3 entries, and the remaining slots are not consumed from the
            // stream.
            int num = System.Math.Min(this._fatSectorCount, HEADER_DIFAT_COUNT);
            this.difat = new int[num];
            for (int i = 0; i < num; i++)
            {
                this.difat[i] = br.ReadInt32();
            }
        }

        public void WriteToStream(System.IO.BinaryWriter bw)
        {
            bw.Write(this._signature);
            bw.Write(this._classId1);
            bw.Write(this._classId2);
            bw.Write(this._classId3);
            bw.Write(this._classId4);
            bw.Write(this._minorVersion);
            bw.Write(this._majorVersion);
            bw.Write(this._byteOrder);
            bw.Write(this._sectorShift);
            bw.Write(this._miniSectorShift);
            bw.Write(this._reserved1);
            bw.Write(this._reserved2);
            bw.Write(this._reserved3);
            bw.Write(this._fatSectorCount);
            bw.Write(this._firstDirectorySector);
            bw.Write(this._transactionSignature);
            bw.Write(this._miniStreamCutoff);
            bw.Write(this._firstMiniFatSector);
            bw.Write(this._miniFatSectorCount);
            bw.Write(this._firstDifatSector);
            bw.Write(this.difatSectorCount);

            // Always writes all 109 slots, padding unused ones with -1. Added to the 76 bytes of
            // fixed fields, that makes the header exactly 512 bytes.
            for (int i = 0; i < HEADER_DIFAT_COUNT; i++)
            {
                if (i < this.difat.Length)
                    bw.Write(this.difat[i]);
                else
                    bw.Write(-1);
            }
        }

        public CompoundFileHeader Clone()
        {
            // MemberwiseClone copies the value fields, but the difat array is shared, so changing
            // an element through one header shows in the other.
            CompoundFileHeader ret = this.MemberwiseClone() as CompoundFileHeader;
            return ret;
        }

    }
}
