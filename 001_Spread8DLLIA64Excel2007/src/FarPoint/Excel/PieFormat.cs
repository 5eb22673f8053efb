using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    public class PieFormat : IBiff8Structure
    {
        private Int16 _pcExplode;


        /// <summary>
        /// A 16-bit signed integer that specifies the distance as a percentage of the average data label height.
        /// </summary>
        public Int16 pcExplode
        {
            get { return _pcExplode; }
            set { _pcExplode = value; }
        }

        /// <summary>
        /// Reads the record from the stream.
        /// </summary>
        /// <param name="reader"></param>
        public void Read(System.IO.BinaryReader reader)
        {
            _pcExplode = reader.ReadInt16();
        }

        /// <summary>
        /// Writes out the PieFormat record to the writer
        /// </summary>
        /// <param name="writer">A BinaryWriter to write to.</param>
        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(_pcExplode);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.PIEFORMAT;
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
