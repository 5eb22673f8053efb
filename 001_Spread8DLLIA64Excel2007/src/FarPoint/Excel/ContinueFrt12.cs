/*
 * Reads a CONTINUEFRT12 record as an FrtRefHeader followed by the remaining payload bytes, with
 * the total record length supplied to the constructor.
 */
using System;
using System.IO;
namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class ContinueFrt12 : IBiff8Structure
    {
        private int size;
        private FrtRefHeader _frtRefHeader;
        private byte[] _rgb;

        public ContinueFrt12(int size)
        {
            this.size = size;
        }

        public FrtRefHeader frtRefHeader
        {
            get
            {
                return _frtRefHeader;
            }
            set
            {
                _frtRefHeader = value;
            }
        }

        public byte[] rgb 
        {
            get
            {
                return _rgb;
            }
            set
            {
                _rgb = value;
            }
        }
        
        public void Read(BinaryReader reader)
        {
            _frtRefHeader = new FrtRefHeader();
            _frtRefHeader.Read(reader);
            // The payload gets whatever the header leaves of the record: a size of 20 with a
            // header reporting 8 bytes reads 12 payload bytes.
            _rgb = reader.ReadBytes(size - _frtRefHeader.Size);
        }

        public void Write(BinaryWriter writer)
        {
            // A null header is skipped; rgb is written after it either way.
            if (_frtRefHeader != null)
                _frtRefHeader.Write(writer);
            writer.Write(_rgb);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.CONTINUEFRT12;
            }
        }

        /// <summary>
        /// Returns the constructor value rather than a sum of header and rgb, so replacing rgb does
        /// not change it.
        /// </summary>
        public int Size
        {
            get
            {
                return size;
            }
        }
    }
    

}
