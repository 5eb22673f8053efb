/*
 * Reads and writes one shape record, made of a record header, a 32-bit shape identifier, a 16-bit
 * word of twelve single-bit flags and two reserved bytes. The shape type is stored in the header's
 * instance field, not in the body. The stream reader and the byte-array reader decode the same
 * layout into the same properties. Write rebuilds the header from ShapeType, OfficeDrawingType and
 * Size before it writes the body, so the header it emits always matches the object's current
 * fields.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{

    #region OfficeArtFSP

    /// <summary>
    /// Defines the shape type.
    /// </summary>
    [CLSCompliant(false)]
    public class OfficeArtFSP : IOfficeDrawingStructure
    {
        /// <summary>
        /// Returns or sets the record header, which also carries the shape type.
        /// </summary>
        OfficeArtRecordHeader _rh;
        public OfficeArtRecordHeader rh
        {
            get { return _rh; }
            set { _rh = value; }
        }
        /// <summary>
        /// A numerical identifier for this shape.
        /// </summary>
        uint _spid;
        public uint spid
        {
            get { return _spid; }
            set { _spid = value; }
        }
        bool _fGroup;
        public bool fGroup
        {
            get { return _fGroup; }
            set { _fGroup = value; }
        }
        bool _fChild;
        public bool fChild
        {
            get { return _fChild; }
            set { _fChild = value; }
        }
        bool _fPatriarch;
        public bool fPatriarch
        {
            get { return _fPatriarch; }
            set { _fPatriarch = value; }
        }
        bool _fDeleted;
        public bool fDeleted
        {
            get { return _fDeleted; }
            set { _fDeleted = value; }
        }
        bool _fOleShape;
        public bool fOleShape
        {
            get { return _fOleShape; }
            set { _fOleShape = value; }
        }
        bool _fHaveMaster;
        public bool fHaveMaster
        {
            get { return _fHaveMaster; }
            set { _fHaveMaster = value; }
        }
        bool _fFlipH;
        public bool fFlipH
        {
            get { return _fFlipH; }
            set { _fFlipH = value; }
        }
        bool _fFlipV;
        public bool fFlipV
        {
            get { return _fFlipV; }
            set { _fFlipV = value; }
        }
        bool _fConnector;
        public bool fConnector
        {
            get { return _fConnector; }
            set { _fConnector = value; }
        }
        bool _fHaveAnchor;
        public bool fHaveAnchor
        {
            get { return _fHaveAnchor; }
            set { _fHaveAnchor = value; }
        }
        bool _fBackground;
        public bool fBackground
        {
            get { return _fBackground; }
            set { _fBackground = value; }
        }
        bool _fHaveSpt;
        public bool fHaveSpt
        {
            get { return _fHaveSpt; }
            set { _fHaveSpt = value; }
        }
        ShapeType _shapeType;
        public ShapeType ShapeType
        {
            get { return _shapeType; }
            set { _shapeType = value; }
        }

        /// <summary>
        /// Gets the office art record type.
        /// </summary>
        public OfficeArtRecordType OfficeDrawingType
        {
            get { return OfficeArtRecordType.Shape; }
        }

        public void Read(BinaryReader reader)
        {
            this.rh = new OfficeArtRecordHeader();
            this.rh.Read(reader);
            // The shape type comes from the header's instance field and is cast to ShapeType as it
            // is, with no range check.
            ShapeType = (ShapeType)this.rh.recInstance;

            this.spid = reader.ReadUInt32();

            
            // options.
            ushort options = reader.ReadUInt16();
            fGroup          = (options & 0x0001) == 0x0001;
            fChild          = (options & 0x0002) == 0x0002;
            fPatriarch      = (options & 0x0004) == 0x0004;
            fDeleted        = (options & 0x0008) == 0x0008;
            fOleShape       = (options & 0x0010) == 0x0010;
            fHaveMaster     = (options & 0x0020) == 0x0020;
            fFlipH          = (options & 0x0040) == 0x0040;
            fFlipV          = (options & 0x0080) == 0x0080;
            fConnector      = (options & 0x0100) == 0x0100;
            fHaveAnchor     = (options & 0x0200) == 0x0200;
            fBackground     = (options & 0x0400) == 0x0400;
            fHaveSpt        = (options & 0x0800) == 0x0800;

            // reserved.
            reader.ReadUInt16();
        }
        internal int Read(byte[] buffer, int offset)
        {
            this.rh = new OfficeArtRecordHeader();
            offset = this.rh.Read(buffer, offset);
            ShapeType = (ShapeType)this.rh.recInstance;
            // Four bytes, little-endian, the same value that BinaryReader.ReadUInt32 decodes in
            // the stream overload.
            this.spid = (UInt32)((buffer[offset++]) | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24));

            // options.
            ushort options = (ushort)((buffer[offset++]) | (buffer[offset++] << 8));
            fGroup = (options & 0x0001) == 0x0001;
            fChild = (options & 0x0002) == 0x0002;
            fPatriarch = (options & 0x0004) == 0x0004;
            fDeleted = (options & 0x0008) == 0x0008;
            fOleShape = (options & 0x0010) == 0x0010;
            fHaveMaster = (options & 0x0020) == 0x0020;
            fFlipH = (options & 0x0040) == 0x0040;
            fFlipV = (options & 0x0080) == 0x0080;
            fConnector = (options & 0x0100) == 0x0100;
            fHaveAnchor = (options & 0x0200) == 0x0200;
            fBackground = (options & 0x0400) == 0x0400;
            fHaveSpt = (options & 0x0800) == 0x0800;

            // reserved.
            offset += 2;

            return offset;
        }
        public void Write(BinaryWriter writer)
        {
            // rh must already be set, or this line throws. The shape type goes back into the
            // instance field, the reverse of what Read does.
            this.rh.recInstance = (ushort)this.ShapeType;
            this.rh.recType = this.OfficeDrawingType;
            // The body length leaves out the header: 16 - 8 = 8, which is spid (4) + options (2) +
            // reserved (2).
            this.rh.recLen = (uint)(this.Size - 8);

            this.rh.Write(writer);
            writer.Write(this.spid);

            // options.
            ushort options = 0x0000;
            if (this.fGroup) options |= 0x0001;
            if (this.fChild) options |= 0x0002;
            if (this.fPatriarch) options |= 0x0004;
            if (this.fDeleted) options |= 0x0008;
            if (this.fOleShape) options |= 0x0010;
            if (this.fHaveMaster) options |= 0x0020;
            if (this.fFlipH) options |= 0x0040;
            if (this.fFlipV) options |= 0x0080;
            if (this.fConnector) options |= 0x0100;
            if (this.fHaveAnchor) options |= 0x0200;
            if (this.fBackground) options |= 0x0400;
            if (this.fHaveSpt) options |= 0x0800;
            writer.Write(options);

            // reserved.
            writer.Write((ushort) 0);
        }

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            // Total size on disk, including the eight-byte header that Write subtracts when it
            // computes recLen.
            get { return 16; }
        }

    }

    #endregion

}
