using System;
using System.IO;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class Chart3DBarShape : IBiff8Structure
    {


        private byte _riser;
        private byte _TaperField;


        /// <summary>
        /// 1 byte
        /// </summary>
        public byte riser
        {
            get { return _riser; }
            set { _riser=value; }
        }

        /// <summary>
        /// 1 byte
        /// </summary>
        public byte TaperField
        {
            get { return _TaperField; }
            set { _TaperField=value; }
        }
        /// <summary>
        /// Reads the record from the	 stream
        /// </summary>
        /// <param name="reader"></param>
        public void Read(System.IO.BinaryReader reader)
        {
            _riser =reader.ReadByte();
            _TaperField=reader.ReadByte();
        }

        /// <summary>
        /// Writes out the Chart3DBarShape record to the writer
        /// </summary>
        /// <param name="writer">>A BinaryWriter to write to.</param>
        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(_riser);
            writer.Write(_TaperField);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.CHART3DBARSHAPE;
            }
        }
        public int Size
        {
            get
            {
                return 2;
            }
        }
    }




}
