/*
 * Maps a 32-bit block of sheet-protection options to fifteen boolean flags and back. The first
 * 16-bit word holds one flag per bit, bits 0 through 14 in field order. The second word is skipped
 * on read and written as zero, so Size is a constant 4. Type returns NOTAVAILABLE, and in the code
 * shown this structure is read and written inside FeatHdr when its header data is a protection
 * block.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class EnhancedProtection : IBiff8Structure
    {
        /// <summary>
        /// Each field below matches one bit of the flags word. It starts at bit 0 (value 1) for
        /// _objects and doubles at each step up to bit 14 (0x4000) for _selUnlockedCells.
        /// </summary>
        private bool _objects;
        private bool _scenarios;
        private bool _formatCells;
        private bool _formatColumns;
        private bool _formatRows;
        private bool _insertColumns;
        private bool _insertRows;
        private bool _insertHyperlinks;
        private bool _deleteColumns;
        private bool _deleteRows;
        private bool _selLockedCells;
        private bool _sort;
        private bool _autoFilter;
        private bool _pivotTables;
        private bool _selUnlockedCells;

        public void Read(BinaryReader reader)
        {
            // Example: a word of 0x0C05 sets objects (1), formatCells (4), selLockedCells (0x400)
            // and sort (0x800), and every other flag reads as false.
            ushort num = reader.ReadUInt16();
            this._objects = (num & 1) == 1;
            this._scenarios = (num & 2) == 2;
            this._formatCells = (num & 4) == 4;
            this._formatColumns = (num & 8) == 8;
            this._formatRows = (num & 0x10) == 0x10;
            this._insertColumns = (num & 0x20) == 0x20;
            this._insertRows = (num & 0x40) == 0x40;
            this._insertHyperlinks = (num & 0x80) == 0x80;
            this._deleteColumns = (num & 0x100) == 0x100;
            this._deleteRows = (num & 0x200) == 0x200;
            this._selLockedCells = (num & 0x400) == 0x400;
            this._sort = (num & 0x800) == 0x800;
            this._autoFilter = (num & 0x1000) == 0x1000;
            this._pivotTables = (num & 0x2000) == 0x2000;
            this._selUnlockedCells = (num & 0x4000) == 0x4000;
            // Bit 15 (0x8000) has no field, so it is lost here. This second word is read only to
            // keep the stream in step with the 4-byte size, and its value is dropped.
            reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            // Because the word is built up from zero, any bit without a field is written as 0,
            // including bit 15. Flags are OR-ed in with the same bit values that Read decodes, so
            // a record that was read writes back with the same flags.
            ushort num = 0;
            if (this._objects)
            {
                num = (ushort) (num | 1);
            }
            if (this._scenarios)
            {
                num = (ushort) (num | 2);
            }
            if (this._formatCells)
            {
                num = (ushort) (num | 4);
            }
            if (this._formatColumns)
            {
                num = (ushort) (num | 8);
            }
            if (this._formatRows)
            {
                num = (ushort) (num | 0x10);
            }
            if (this._insertColumns)
            {
                num = (ushort) (num | 0x20);
            }
            if (this._insertRows)
            {
                num = (ushort) (num | 0x40);
            }
            if (this._insertHyperlinks)
            {
                num = (ushort) (num | 0x80);
            }
            if (this._deleteColumns)
            {
                num = (ushort) (num | 0x100);
            }
            // This test goes through the iprotDeleteRows property instead of the field. That
            // property just returns _deleteRows, so the bit written is the same.
            if (iprotDeleteRows)
            {
                num = (ushort) (num | 0x200);
            }
            if (this._selLockedCells)
            {
                num = (ushort) (num | 0x400);
            }
            if (this._sort)
            {
                num = (ushort) (num | 0x800);
            }
            if (this._autoFilter)
            {
                num = (ushort) (num | 0x1000);
            }
            if (this._pivotTables)
            {
                num = (ushort) (num | 0x2000);
            }
            if (this._selUnlockedCells)
            {
                num = (ushort) (num | 0x4000);
            }
            writer.Write((ushort) num);
            // Writes the zero word that matches the one Read skips.
            writer.Write((ushort) 0);
        }

        /// <summary>
        /// Each iprot property stores or returns its own field with no checks. A change takes
        /// effect only in the next Write.
        /// </summary>
        public bool iprotObjects
        {
            get
            {
                return this._objects;
            }
            set
            {
                this._objects = value;
            }
        }

        public bool iprotScenarios
        {
            get
            {
                return this._scenarios;
            }
            set
            {
                this._scenarios = value;
            }
        }

        public bool iprotFormatCells
        {
            get
            {
                return this._formatCells;
            }
            set
            {
                this._formatCells = value;
            }
        }

        public bool iprotFormatColumns
        {
            get
            {
                return this._formatColumns;
            }
            set
            {
                this._formatColumns = value;
            }
        }

        public bool iprotFormatRows
        {
            get
            {
                return this._formatRows;
            }
            set
            {
                this._formatRows = value;
            }
        }

        public bool iprotInsertColumns
        {
            get
            {
                return this._insertColumns;
            }
            set
            {
                this._insertColumns = value;
            }
        }

        public bool iprotInsertRows
        {
            get
            {
                return this._insertRows;
            }
            set
            {
                this._insertRows = value;
            }
        }

        public bool iprotInsertHyperlinks
        {
            get
            {
                return this._insertHyperlinks;
            }
            set
            {
                this._insertHyperlinks = value;
            }
        }

        public bool iprotDeleteColumns
        {
            get
            {
                return this._deleteColumns;
            }
            set
            {
                this._deleteColumns = value;
            }
        }

        public bool iprotDeleteRows
        {
            get
            {
                return this._deleteRows;
            }
            set
            {
                this._deleteRows = value;
            }
        }

        public bool iprotSelLockedCells
        {
            get
            {
                return this._selLockedCells;
            }
            set
            {
                this._selLockedCells = value;
            }
        }

        public bool iprotSort
        {
            get
            {
                return this._sort;
            }
            set
            {
                this._sort = value;
            }
        }

        public bool iprotAutoFilter
        {
            get
            {
                return this._autoFilter;
            }
            set
            {
                this._autoFilter = value;
            }
        }

        public bool iprotPivotTables
        {
            get
            {
                return this._pivotTables;
            }
            set
            {
                this._pivotTables = value;
            }
        }

        public bool iprotSelUnlockedCells
        {
            get
            {
                return this._selUnlockedCells;
            }
            set
            {
                this._selUnlockedCells = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.NOTAVAILABLE;
            }
        }

        public int Size
        {
            get
            {
                // The size is fixed at two 16-bit words whatever the flags, which matches the four
                // bytes Write always emits.
                return 4;
            }
        }
    }
}
