/*
 * Reads and writes one drawing record: a record header followed by a single 32-bit value. The low
 * 31 bits of that value hold a shape identifier and the top bit holds a last-in-list flag. Read
 * fills the header and both fields from a stream or a byte array. Write sets the header's type and
 * length again before it writes anything.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    #region OfficeArtFPSPL

    /// <summary>
    /// Contains a shape identifier and a flag telling whether it is the last one in the list.
    /// </summary>
    [CLSCompliant(false)]
    public class OfficeArtFPSPL : IOfficeDrawingStructure
    {
        /// <summary>
        /// Returns or sets the record header information.
        /// </summary>
        OfficeArtRecordHeader _rh;
        public OfficeArtRecordHeader rh
        {
            get { return _rh; }
            set { _rh = value; }
        }

        uint _spid;
        public uint spid
        {
            get { return _spid; }
            set { _spid = value; }
        }

        bool _fLast;
        public bool fLast
        {
            get { return _fLast; }
            set { _fLast = value; }
        }

        /// <summary>
        /// Gets the office art record type.
        /// </summary>
        public OfficeArtRecordType OfficeDrawingType
        {
            get { return OfficeArtRecordType.DeletedShape; }
        }

        public void Read(BinaryReader reader)
        {
            this.rh = new OfficeArtRecordHeader();
            this.rh.Read(reader);

            // The value is little-endian. Masking with 0x7FFFFFFF keeps the identifier, and bit 31
            // alone gives the flag, so 0x80000005 yields spid 5 with fLast true.
            uint spidAndFLast = reader.ReadUInt32();
            spid = spidAndFLast & 0x7FFFFFFF;
            fLast = ( spidAndFLast & 0x80000000 ) == 0x80000000;
        }
        internal int Read(byte[] buffer, int offset)
        {
            this.rh = new OfficeArtRecordHeader();
            offset = this.rh.Read(buffer, offset);

            // Builds the same little-endian value by hand and advances offset by four, so the
            // returned offset points just past this record.
            uint spidAndFLast = (UInt32)((buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));
            spid = spidAndFLast & 0x7FFFFFFF;
            fLast = (spidAndFLast & 0x80000000) == 0x80000000;

            return offset;
        }
        public void Write(BinaryWriter writer)
        {
            // rh must already exist, from Read or by assignment, or this line throws. Type and
            // length are overwritten here, so the header written always matches this record,
            // whatever it held before.
            this.rh.recType = this.OfficeDrawingType;
            this.rh.recLen = 4;
            this.rh.Write(writer);
            uint spidAndFLast = this.spid;
            if (fLast) spidAndFLast |= 0x80000000;
            writer.Write(spidAndFLast);
        }

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            // Eight bytes of header plus the four-byte packed value, which matches the recLen of 4
            // set in Write.
            get { return 12; }
        }

    }
    
    #endregion

}
