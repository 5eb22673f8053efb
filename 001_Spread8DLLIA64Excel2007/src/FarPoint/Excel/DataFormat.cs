/*
 * Holds the three 16-bit fields of a DATAFORMAT record, XiField, YiField and IssField, 8 bytes in
 * total. They are followed by one more 16-bit word that is read and discarded and always written
 * back as zero.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class DataFormat : IBiff8Structure
    {
        private ushort _XiField;//2
        private ushort _YiField;//2
        private ushort _IssField;//2
        //grBit not used;//2 




        public ushort XiField
        {
            get { return _XiField; }
            set { _XiField = value; }
        }

        public ushort YiField
        {
            get { return _YiField; }
            set { _YiField  =value; }
        }


        public ushort IssField
        {
            get { return _IssField; }
            set { _IssField  =value; }
        }



        public void Read(System.IO.BinaryReader reader)
        {
            _XiField = reader.ReadUInt16();
            _YiField = reader.ReadUInt16();
            _IssField = reader.ReadUInt16();
            // Consumed only to leave the reader positioned at the end of the record.
            ushort empty = reader.ReadUInt16();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(_XiField);
            writer.Write(_YiField);
            writer.Write(_IssField);
            writer.Write((ushort)0);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.DATAFORMAT;
            }
        }

        public int Size
        {
            get
            {
                // Three stored words plus the discarded trailing word.
                return 2+ 2 + 2 + 2;
            }
        }
    }
}
