using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class MsoDrawingGroup : IBiff8Structure
    {

        int _size = -1;

        byte[] _rgChildRec;

        public byte[] rgChildRec
        {
            get { return _rgChildRec; }
            set { _rgChildRec = value; }
        }

        public MsoDrawingGroup(int size)
        {
            _size = size;

        }

        /// <summary>
        /// Reads the record from the	 stream
        /// </summary>
        /// <param name="reader"></param>
        public void Read(BinaryReader reader)
        {
            _rgChildRec = reader.ReadBytes(_size);

        }

        /// <summary>
        /// Writes out the mso record to the writer
        /// </summary>
        /// <param name="writer">>A BinaryWriter to write to.</param>
        public void Write(BinaryWriter writer)
        {
            if (_rgChildRec != null)
            writer.Write(_rgChildRec);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.MSODRAWINGGROUP;
            }
        }


        public int Size
        {
            get
            {
                return _size;
            }
            protected set
            {
                _size = value;
            }
        }


    }
}
