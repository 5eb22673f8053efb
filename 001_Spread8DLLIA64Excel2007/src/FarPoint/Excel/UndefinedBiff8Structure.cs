/*
 * Keeps a record or structure of a fixed size as raw bytes. Read takes size bytes (fewer at the
 * end of the stream), and Write always emits exactly size bytes, trimming or zero-padding the held
 * array, so Size reports the constructor's value whatever is held.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// A record or structure kept as its raw bytes.
    /// </summary>
    public class UndefinedBiff8Structure : IBiff8Structure
    {
        private int size;
        private BiffRec type;
        private byte[] bytes;

        /// <summary>
        /// bytes stays null until Read, and Write then emits size zero bytes.
        /// </summary>
        public UndefinedBiff8Structure(int size, BiffRec type)
        {
            this.size = size;
            this.type = type;
        }

        public UndefinedBiff8Structure(int size, BiffRec type, byte[] bytes)
        {
            this.size = size;
            this.type = type;
            this.bytes = bytes;
        }

        public byte[] Bytes
        {
            get { return this.bytes; }
        }

        public void Read(BinaryReader reader)
        {
            this.bytes = reader.ReadBytes(this.size);
        }

        public void Write(BinaryWriter writer)
        {
            if (this.bytes != null)
                writer.Write(this.bytes, 0, Math.Min(this.size, this.bytes.Length));
            // For example, size 8 with 5 held bytes writes those 5 and then 3 zeros; with 10 held
            // bytes only the first 8 are written.
            if (this.bytes == null || this.bytes.Length < this.size)
                writer.Write(new byte[this.size - (this.bytes == null ? 0 : this.bytes.Length)]);
        }

        public BiffRec Type
        {
            get { return this.type; }
        }

        public int Size
        {
            get { return this.size; }
        }
    }
}
