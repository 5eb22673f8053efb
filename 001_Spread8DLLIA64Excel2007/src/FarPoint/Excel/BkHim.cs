/*
 * Holds one BIFF8 record made of a 16-bit value, a 32-bit byte count and a raw image payload, and
 * moves it to and from a binary stream. Read and Write walk the fields in the same order, and Size
 * reports how many bytes Write will emit.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class BkHim : IBiff8Structure
    {
        private short _cf;
        private int _lcb;
        private byte[] _imageBlob;

        public void Read(BinaryReader reader)
        {
            this._cf = reader.ReadInt16();
            // The second 16-bit value is read only to move past it and is not kept. Write emits
            // the constant 1 in its place.
            short num = reader.ReadInt16();
            this._lcb = reader.ReadInt32();
            // BinaryReader.ReadBytes returns fewer than _lcb bytes when the stream ends early, so
            // the blob can be shorter than lcb.
            this._imageBlob = reader.ReadBytes(this._lcb);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this._cf);
            writer.Write((short) 1);
            // lcb is written as stored and not taken from the blob, so the length field matches
            // the bytes that follow only if lcb equals imageBlob.Length.
            writer.Write(this._lcb);
            if (this._imageBlob != null)
            {
                writer.Write(this._imageBlob);
            }
        }

        public short cf
        {
            get
            {
                return this._cf;
            }
            set
            {
                this._cf = value;
            }
        }

        public int lcb
        {
            get
            {
                return this._lcb;
            }
            set
            {
                this._lcb = value;
            }
        }

        public byte[] imageBlob
        {
            get
            {
                return this._imageBlob;
            }
            set
            {
                this._imageBlob = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.BKHIM;
            }
        }

        public int Size
        {
            get
            {
                // The eight bytes cover cf, the fixed 16-bit value and lcb. A 100-byte blob gives
                // 108, and a null blob gives 8.
                int num = 8;
                if (this._imageBlob != null)
                {
                    return (num + this._imageBlob.Length);
                }
                return (num + 0);
            }
        }
    }
}
