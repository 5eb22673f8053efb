/*
 * Reads and writes a BIFF8 shared-feature header record with this layout: a FrtHeader, a 16-bit
 * feature type, one byte, a 32-bit header-data size and, when that size is 0xFFFFFFFF, a block of
 * header data. Only a protection feature has its block parsed, as an EnhancedProtection kept in
 * the untyped rgbHdrData. Write and Size emit and count that block only when both the size marker
 * and the stored object's type match.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class FeatHdr : IBiff8Structure
    {
        private FrtHeader _frtHeader;
        private SharedFeatureType _isf;
        private uint _cbHdrData;
        private object _rgbHdrData;

        public void Read(BinaryReader reader)
        {
            this._frtHeader = new FrtHeader();
            this._frtHeader.Read(reader);
            this._isf = (SharedFeatureType) reader.ReadUInt16();
            // This byte is read only to move past it. Write always emits 1 in its place.
            byte num = reader.ReadByte();
            this._cbHdrData = reader.ReadUInt32();
            if (this._cbHdrData != 0)
            {
                if (this._cbHdrData == uint.MaxValue)
                {
                    // If the size is uint.MaxValue with any other feature type, or is any other
                    // nonzero value, nothing more is read, and rgbHdrData keeps whatever it
                    // already held.
                    if (isf == SharedFeatureType.ISFPROTECTION)
                    {
                        EnhancedProtection protection = new EnhancedProtection();
                        protection.Read(reader);
                        this._rgbHdrData = protection;
                    }
                }
            }
        }

        public void Write(BinaryWriter writer)
        {
            // frtHeader must be set before Write. Unlike Size, this call does not check it for
            // null.
            this._frtHeader.Write(writer);
            writer.Write((short) this._isf);
            writer.Write((byte) 1);
            writer.Write(this._cbHdrData);
            if (this._cbHdrData == uint.MaxValue)
            {
                if (this._rgbHdrData is EnhancedProtection)
                {
                    ((EnhancedProtection) this._rgbHdrData).Write(writer);
                }
            }
        }

        [CLSCompliant(false)]
        public FrtHeader frtHeader
        {
            get
            {
                return this._frtHeader;
            }
            set
            {
                this._frtHeader = value;
            }
        }

        public SharedFeatureType isf
        {
            get
            {
                return this._isf;
            }
            set
            {
                this._isf = value;
            }
        }

        [CLSCompliant(false)]
        public uint cbHdrData
        {
            get
            {
                return this._cbHdrData;
            }
            set
            {
                this._cbHdrData = value;
            }
        }

        public object rgbHdrData
        {
            get
            {
                return this._rgbHdrData;
            }
            set
            {
                this._rgbHdrData = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.FEATHDR;
            }
        }

        public int Size
        {
            get
            {
                int num = 0;
                if ((this._rgbHdrData is EnhancedProtection) && (cbHdrData == uint.MaxValue))
                {
                    // Example: with a FrtHeader and a protection block, the size is 4 + 12 + 2 + 4
                    // + 1 = 23 bytes. The 12 is a fixed number and is not taken from
                    // frtHeader.Size.
                    num = 4;
                }
                if (this._frtHeader != null)
                {
                    num += 12;
                }
                return ((num + 2) + 4) + 1;
            }
        }
    }
}
