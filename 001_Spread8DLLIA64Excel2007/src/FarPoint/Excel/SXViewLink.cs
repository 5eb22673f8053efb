/*
 * Reads and writes a BIFF8 SXVIEWLINK record: a fixed 7-byte header followed by a pivot table name
 * string. Read fills the fields in stream order, and Write emits them in the same order.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    [CLSCompliant(false)]
    public class SXViewLink : IBiff8Structure
    {
        private ushort _rt;
        private short _unused;
        private short _reserved;
        private byte _cch;
        private XLUnicodeStringNoCch _stPivotTable;

        public void Read(BinaryReader reader)
        {
            this._rt = reader.ReadUInt16();
            this._unused = reader.ReadInt16();
            this._reserved = reader.ReadInt16();
            this._cch = reader.ReadByte();
            this._stPivotTable = new XLUnicodeStringNoCch();
            // The string is handed the length byte just read before its own Read runs, so it knows
            // how many characters to consume.
            this._stPivotTable.cch = this._cch;
            this._stPivotTable.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this._rt);
            writer.Write(this._unused);
            writer.Write(this._reserved);
            // The count written comes from the _cch field, not from the string. Whoever replaces
            // stPivotTable must keep cch in step with it.
            writer.Write(this._cch);
            // With no string, only the 7 header bytes are written, which matches Size.
            if (this._stPivotTable != null)
            {
                this._stPivotTable.Write(writer);
            }
        }

        public ushort rt
        {
            get
            {
                return this._rt;
            }
            set
            {
                this._rt = value;
            }
        }

        public short unused
        {
            get
            {
                return this._unused;
            }
            set
            {
                this._unused = value;
            }
        }

        public short reserved
        {
            get
            {
                return this._reserved;
            }
            set
            {
                this._reserved = value;
            }
        }

        /// <summary>
        /// Setting cch does not resize stPivotTable.
        /// </summary>
        public byte cch
        {
            get
            {
                return this._cch;
            }
            set
            {
                this._cch = value;
            }
        }

        public XLUnicodeStringNoCch stPivotTable
        {
            get
            {
                return this._stPivotTable;
            }
            set
            {
                this._stPivotTable = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.SXVIEWLINK;
            }
        }

        public int Size
        {
            get
            {
                // The 7 is 2 (rt) + 2 (unused) + 2 (reserved) + 1 (cch). For example, a string
                // whose Size is 10 gives 17.
                return (7 + (this._stPivotTable == null ? 0 : this._stPivotTable.Size));
            }
        }
    }
}
