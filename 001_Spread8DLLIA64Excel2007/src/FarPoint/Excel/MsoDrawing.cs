/*
 * Keeps an MSODRAWING record as an uninterpreted byte array. Read takes exactly the number of
 * bytes passed to the constructor, Write emits rgChildRec if it is set, and Size returns the
 * constructor value.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class MsoDrawing : IBiff8Structure
    {
        /// <summary>
        /// The -1 default is always replaced, since the only constructor takes the size.
        /// </summary>
        private int size = -1;
        byte[] rgChildRecField;

        public byte[] rgChildRec
        {
            get { return rgChildRecField; }
            set { rgChildRecField = value; }
        }

        
        public MsoDrawing(int size)
        {
            this.size = size;

        }


        public void Read(BinaryReader reader)
        {
            rgChildRecField = reader.ReadBytes(size);

        }



        public void Write(BinaryWriter writer)
        {
            if (rgChildRecField != null)
            writer.Write(rgChildRecField);
        }
        public BiffRec Type
        {
            get
            {
                return BiffRec.MSODRAWING;
            }
        }

        public int Size
        {
            get
            {
                return size;
            }
        }

     }
}
