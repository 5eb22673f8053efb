/*
 * Reads exactly the constructor-given number of bytes into cb and writes them back unchanged. Type
 * reports CONTINUE, and Size returns the constructor value rather than the length of cb.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class GelFrame_Continue : IBiff8Structure
    {
        private int size;
        private byte[] _cb;//Unspecified: Optional bytes corresponding to a continuation of the previous application record

        public GelFrame_Continue(int size)
        {
            this.size = size;
        }

        public byte[] cb
        {
            get { return _cb; }
            set { _cb=value; }
        }

        public  void Read(System.IO.BinaryReader reader)
        {
            _cb = reader.ReadBytes(size);
        }

        public  void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(_cb);
        }

        public BiffRec Type
        {
            get { return BiffRec.CONTINUE; }
        }

        public int Size
        {
            get { return size; }
        }
    }
}
