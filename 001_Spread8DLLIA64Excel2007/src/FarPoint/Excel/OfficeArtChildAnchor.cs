/*
 * Reads and writes three fixed-size drawing anchor records: a child anchor with four 32-bit
 * coordinates, a chart client anchor with a move/size flag word followed by four 32-bit
 * coordinates, and a header/footer client anchor with a width and a height. Each Read builds a new
 * record header and reads it, then reads the fixed body, so the header must come before the body
 * in the input. The byte-array Read returns the offset just past the record. Write sets the record
 * type and fixed body length in the existing header, then writes the header and the body through a
 * BinaryWriter; the byte-array Write throws NotSupportedException.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{

    #region OfficeArtChildAnchor

    /// <summary>
    /// Contains the anchor for a child shape.
    /// </summary>
    [CLSCompliant(false)]
    public class OfficeArtChildAnchor : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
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
        /// <summary>
        /// The coordinates are signed 32-bit values in the order left, top, right, bottom in both
        /// Read overloads and in Write, so any reordering must be made in all three places.
        /// </summary>
        int _xLeft;
        public int xLeft
        {
            get { return _xLeft; }
            set { _xLeft = value; }
        }
        int _yTop;
        public int yTop
        {
            get { return _yTop; }
            set { _yTop = value; }
        }
        int _xRight;
        public int xRight
        {
            get { return _xRight; }
            set { _xRight = value; }
        }
        int _yBottom;
        public int yBottom
        {
            get { return _yBottom; }
            set { _yBottom = value; }
        }

        /// <summary>
        /// Gets the office art record type.
        /// </summary>
        public OfficeArtRecordType OfficeDrawingType
        {
            get { return OfficeArtRecordType.ChildAnchor; }
        }

        /// <summary>
        /// Replaces any previous header with a new one, then reads 16 body bytes; recLen is not
        /// consulted, so the body is always taken as exactly four integers.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.rh = new OfficeArtRecordHeader();
            this.rh.Read(reader);

            this.xLeft = reader.ReadInt32();
            this.yTop = reader.ReadInt32();
            this.xRight = reader.ReadInt32();
            this.yBottom = reader.ReadInt32();
        }
        /// <summary>
        /// Continues from the offset the header read returns and ends 16 bytes later; callers use
        /// the returned offset to reach the next record. The buffer must hold those 16 bytes after
        /// the header or indexing throws.
        /// </summary>
        public int Read(byte[] buffer, int offset)
        {
            this.rh = new OfficeArtRecordHeader();
            offset = this.rh.Read(buffer, offset);

            // Builds a little-endian integer, low byte first: bytes 0x10 0x00 0x00 0x00 give 16,
            // and 0xFF shifted left 24 lands in the sign bit, so 0xFF 0xFF 0xFF 0xFF gives -1, the
            // same as ReadInt32.
            this.xLeft = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);
            this.yTop = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);
            this.xRight = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);
            this.yBottom = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);

            return offset;
        }
        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Needs rh to be set, by an earlier Read or by assignment, because the header object is
        /// changed in place and then written.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            // This overwrites whatever type and length a previous Read left in the header; 16 is
            // four 4-byte coordinates.
            this.rh.recType = this.OfficeDrawingType;
            this.rh.recLen = 16;
            this.rh.Write(writer);

            writer.Write(this.xLeft);
            writer.Write(this.yTop);
            writer.Write(this.xRight);
            writer.Write(this.yBottom);
        }

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        /// <summary>
        /// 24 bytes: the 8-byte header plus the 16-byte body, matching the recLen that Write sets.
        /// </summary>
        public int Size
        {
            get { return 8 /* rh */ + 16 /* data */; }
        }

    }

    #endregion

    
    #region OfficeArtClientAnchorChart

    /// <summary>
    /// Contains the anchor placements for one or more chart areas, itemized by fixed point coordinates.
    /// </summary>
    [CLSCompliant(false)]
    public class OfficeArtClientAnchorChart : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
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

        bool _fMove;
        public bool fMove
        {
            get { return _fMove; }
            set { _fMove = value; }
        }

        bool _fSize;
        public bool fSize
        {
            get { return _fSize; }
            set { _fSize = value; }
        }

        int _lx1;
        public int lx1
        {
            get { return _lx1; }
            set { _lx1 = value; }
        }

        int _ly1;
        public int ly1
        {
            get { return _ly1; }
            set { _ly1 = value; }
        }

        int _lx2;
        public int lx2
        {
            get { return _lx2; }
            set { _lx2 = value; }
        }

        int _ly2;
        public int ly2
        {
            get { return _ly2; }
            set { _ly2 = value; }
        }

        /// <summary>
        /// Gets the office art record type.
        /// </summary>
        public OfficeArtRecordType OfficeDrawingType
        {
            // This is the same record type that OfficeArtClientAnchorHF reports, so the type alone
            // does not tell a chart anchor from a header/footer anchor.
            get { return OfficeArtRecordType.ClientAnchor; }
        }

        public void Read(BinaryReader reader)
        {
            this.rh = new OfficeArtRecordHeader();
            this.rh.Read(reader);

            // In the flag word, bit 0 sets fMove and bit 1 sets fSize: 0x0003 sets both, and
            // 0x0002 sets only fSize. All other bits are dropped.
            ushort fMove_fSize = reader.ReadUInt16();
            fMove = (fMove_fSize & 0x0001) == 0x0001;
            fSize = (fMove_fSize & 0x0002) == 0x0002;

            lx1 = reader.ReadInt32();
            ly1 = reader.ReadInt32();
            lx2 = reader.ReadInt32();
            ly2 = reader.ReadInt32();
        }
        /// <summary>
        /// This has the same layout as the stream Read but is an explicit interface member,
        /// reachable only through an IBiff8StructureOptimizedSupport reference. It returns the
        /// offset 18 bytes past the header.
        /// </summary>
        int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
        {
            this.rh = new OfficeArtRecordHeader();
            offset = this.rh.Read(buffer, offset);

            ushort fMove_fSize = (ushort)((buffer[offset++]) | (buffer[offset++] << 8));
            fMove = (fMove_fSize & 0x0001) == 0x0001;
            fSize = (fMove_fSize & 0x0002) == 0x0002;

            lx1 = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);
            ly1 = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);
            lx2 = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);
            ly2 = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);

            return offset;
        }
        int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }
        public void Write(BinaryWriter writer)
        {
            this.rh.recType = this.OfficeDrawingType;
            // 18 bytes: a 2-byte flag word plus the four 4-byte coordinates lx1, ly1, lx2, ly2.
            this.rh.recLen = 18;
            this.rh.Write(writer);

            // The flag word starts at zero and is rebuilt from the two booleans, so bits other
            // than fMove and fSize are written as zero after a read and write round trip.
            ushort fMove_fSize = 0x0000;
            if (this.fMove) fMove_fSize |= 0x0001;
            if (this.fSize) fMove_fSize |= 0x0002;
            writer.Write(fMove_fSize);

            writer.Write(this.lx1);
            writer.Write(this.ly1);
            writer.Write(this.lx2);
            writer.Write(this.ly2);
        }

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            get { return 8 /* rh */ + 18 /* data */; }
        }

    }

    #endregion

    #region OfficeArtClientAnchorHF

    /// <summary>
    /// Contains the anchor placement for a header/footer picture, itemized by header footer WIDTH and HEIGHT.
    /// </summary>
    [CLSCompliant(false)]
    public class OfficeArtClientAnchorHF : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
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

        /// <summary>
        /// Width and height are the whole body: signed 32-bit little-endian values, width first.
        /// </summary>
        int _width;
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        int _height;
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Gets the office art record type.
        /// </summary>
        public OfficeArtRecordType OfficeDrawingType
        {
            get { return OfficeArtRecordType.ClientAnchor; }
        }

        public void Read(BinaryReader reader)
        {
            this.rh = new OfficeArtRecordHeader();
            this.rh.Read(reader);

            this.width = reader.ReadInt32();
            this.height = reader.ReadInt32();
        }
        /// <summary>
        /// This explicit interface member reads the header, then 8 body bytes, and returns the
        /// offset just past height.
        /// </summary>
        int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
        {
            this.rh = new OfficeArtRecordHeader();
            offset = this.rh.Read(buffer, offset);

            this.width = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);
            this.height = (buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);

            return offset;
        }
        int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }
        public void Write(BinaryWriter writer)
        {
            this.rh.recType = this.OfficeDrawingType;
            // 8 bytes is two 4-byte integers; the type and length set here replace whatever a
            // previous Read left in the header.
            this.rh.recLen = 8;
            this.rh.Write(writer);

            writer.Write(this.width);
            writer.Write(this.height);
        }

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            get { return 8 /* rh */ + 8 /* data */; }
        }

    }

    #endregion
}
