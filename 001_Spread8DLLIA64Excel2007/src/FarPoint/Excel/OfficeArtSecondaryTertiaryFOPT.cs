/*
 * Wraps a shape property table in a secondary or a tertiary properties record; the two classes
 * differ only in the record type they report. Reading builds a new header, copies its instance
 * field into the table's PropertyCount and its recLen into PropertyTableSize, and only then reads
 * the table. Writing works the other way: the header's instance, type and length are taken from
 * the table's entry count and Size, then the header is written, followed by the table. The
 * byte-array Write throws NotSupportedException.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    #region OfficeArtSecondaryFOPT

    /// <summary>
    /// Contains a list of secondary shape properties.
    /// </summary>
    [CLSCompliant(false)]
    public class OfficeArtSecondaryFOPT : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
    {

        /// <summary>
        /// Header information.
        /// </summary>
        OfficeArtRecordHeader _rh;
        public OfficeArtRecordHeader rh
        {
            get { return _rh; }
            set { _rh = value; }
        }

        OfficeArtRGFOPTE _fopt;
        public OfficeArtRGFOPTE fopt
        {
            get { return _fopt; }
            set { _fopt = value; }
        }

        /// <summary>
        /// Gets the office art record type.
        /// </summary>
        public OfficeArtRecordType OfficeDrawingType
        {
            get { return OfficeArtRecordType.ShapeSecondaryProperties; }
        }

        public void Read(BinaryReader reader)
        {
            this.rh = new OfficeArtRecordHeader();
            this.rh.Read(reader);

            this.fopt = new OfficeArtRGFOPTE();
            // The header's instance field holds the number of property entries, and recLen holds
            // the byte size of the table after it. Both are set on the table before its Read is
            // called.
            this.fopt.PropertyCount = (uint)this.rh.recInstance;
            this.fopt.PropertyTableSize = this.rh.recLen;
            this.fopt.Read(reader);
        }
        /// <summary>
        /// Returns the offset that the table read produces, just past the last byte it used.
        /// </summary>
        public int Read(byte[] buffer, int offset)
        {
            this.rh = new OfficeArtRecordHeader();
            offset = this.rh.Read(buffer, offset);

            this.fopt = new OfficeArtRGFOPTE();
            this.fopt.PropertyCount = (uint)this.rh.recInstance;
            this.fopt.PropertyTableSize = this.rh.recLen;
            offset = this.fopt.Read(buffer, offset);

            return offset;
        }
        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }
        public void Write(BinaryWriter writer)
        {
            // Needs fopt and its rgfopte array to be set. The entry count is cast to ushort, so a
            // count above 65535 wraps. Because the header is recomputed from the table on each
            // write, changes to fopt need no manual header update.
            this.rh.recInstance = (ushort)this.fopt.rgfopte.Length;
            this.rh.recType = this.OfficeDrawingType;
            this.rh.recLen = (uint)this.fopt.Size;
            this.rh.Write(writer);

            this.fopt.Write(writer);
        }

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            // Needs both rh and fopt to be non-null, so it throws on a new instance that has not
            // been read or filled in.
            get { return this.rh.Size + this.fopt.Size; }
        }

    }
    #endregion

    
    #region OfficeArtTertiaryFOPT

    /// <summary>
    /// Contains a list of tertiary shape properties.
    /// </summary>
    [CLSCompliant(false)]
    public class OfficeArtTertiaryFOPT : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
    {

        /// <summary>
        /// Header information.
        /// </summary>
        OfficeArtRecordHeader _rh;
        public OfficeArtRecordHeader rh
        {
            get { return _rh; }
            set { _rh = value; }
        }
        OfficeArtRGFOPTE _fopt;
        public OfficeArtRGFOPTE fopt
        {
            get { return _fopt; }
            set { _fopt = value; }
        }

        /// <summary>
        /// Gets the office art record type.
        /// </summary>
        public OfficeArtRecordType OfficeDrawingType
        {
            get { return OfficeArtRecordType.ShapeTertiaryProperties; }
        }

        public void Read(BinaryReader reader)
        {
            this.rh = new OfficeArtRecordHeader();
            this.rh.Read(reader);

            this.fopt = new OfficeArtRGFOPTE();
            // Uses the same mapping as the secondary record: the instance field goes to
            // PropertyCount and recLen to PropertyTableSize, both set before the table is read.
            this.fopt.PropertyCount = (uint)this.rh.recInstance;
            this.fopt.PropertyTableSize = this.rh.recLen;
            this.fopt.Read(reader);
        }
        public int Read(byte[] buffer, int offset)
        {
            this.rh = new OfficeArtRecordHeader();
            offset = this.rh.Read(buffer, offset);

            this.fopt = new OfficeArtRGFOPTE();
            this.fopt.PropertyCount = (uint)this.rh.recInstance;
            this.fopt.PropertyTableSize = this.rh.recLen;
            offset = this.fopt.Read(buffer, offset);

            return offset;
        }
        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }
        public void Write(BinaryWriter writer)
        {
            // Derives the header as the secondary record does: entry count, fixed type
            // ShapeTertiaryProperties, and table Size as recLen.
            this.rh.recInstance = (ushort)this.fopt.rgfopte.Length;
            this.rh.recType = this.OfficeDrawingType;
            this.rh.recLen = (uint)this.fopt.Size;
            this.rh.Write(writer);

            this.fopt.Write(writer);
        }

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            get { return this.rh.Size + this.fopt.Size; }
        }

    }
    #endregion

}
