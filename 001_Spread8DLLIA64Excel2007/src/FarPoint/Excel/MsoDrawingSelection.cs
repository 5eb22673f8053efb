using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class MsoDrawingSelection : IBiff8Structure
    {
        private int size=0;

        private byte[] _selection;

        public byte[] selection
        {
            get { return _selection; }
            set { _selection = value; }
        }

     

        public MsoDrawingSelection(int size)
        {
            this.size = size;

        }

        /// <summary>
        /// Reads the record from the	 stream
        /// </summary>
        /// <param name="reader"></param>
        public void Read(System.IO.BinaryReader reader)
        {
            _selection = reader.ReadBytes(size);

        }

        /// <summary>
        /// Writes out the MsoDrawingSelection to the writer
        /// </summary>
        /// <param name="writer">A BinaryWriter to write to.</param>
         public void Write(System.IO.BinaryWriter writer)
        {
            if (_selection!=null)
                writer.Write(_selection);
        }

        public BiffRec Type
        {
            get { return BiffRec.MSODRAWINGSELECTION; }
        }

        public int Size
        {
            get { return size; }
        }

    }
}
