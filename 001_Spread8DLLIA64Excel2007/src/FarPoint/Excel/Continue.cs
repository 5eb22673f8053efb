/*
 * Carries the raw bytes of a CONTINUE record without interpreting them. It reads exactly the byte
 * count given to the constructor and writes back whatever data holds.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class Continue : IBiff8Structure
    {
        /// <summary>
        /// Set once by the constructor; Size reports this value even if data is later replaced with
        /// an array of another length.
        /// </summary>
        private int size = 0;

        private IBiff8Structure _Parent = null;

        public IBiff8Structure Parent
        {

            get { return _Parent; }
            set { _Parent = value; }
        }







        byte[] _data;

        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }



        public Continue(int size)
        {
            this.size = size;

        }



        public void Read(System.IO.BinaryReader reader)
        {
            _data = reader.ReadBytes(size);

        }



        public void Write(System.IO.BinaryWriter writer)
        {
            // With data still null, nothing is written.
            if (_data != null)
               writer.Write(_data);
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
