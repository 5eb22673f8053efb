/*
 * Holds a GELFRAME record as one or two Office Art property tables. The record size must be passed
 * to the constructor before Read is called. Read compares that size with the first table's size to
 * decide whether a second, tertiary table follows.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class GelFrame : IBiff8Structure
    {
        OfficeArtFOPT _OPT1;

        public OfficeArtFOPT OPT1
        {
            get { return _OPT1; }
            set { _OPT1 = value; }
        }

        OfficeArtTertiaryFOPT _OPT2;

        public OfficeArtTertiaryFOPT OPT2
        {
            get { return _OPT2; }
            set { _OPT2 = value; }
        }

        public GelFrame()
            : base()
        {

        }

        public GelFrame(int size)
            : base()
        {
            // With the parameterless constructor Size stays 0, so Read never looks for the second
            // table.
            this.Size = size;
        }

        /// <summary>
        /// Reads the record from the	 stream
        /// </summary>
        /// <param name="reader"></param>
        public void Read(System.IO.BinaryReader reader)
        {
            _OPT1 = new OfficeArtFOPT();
            _OPT1.Read(reader);
            // For a record size of 100 whose first table reports 60 bytes, the tertiary table is
            // read too. If the first table fills the record, OPT2 stays null.
            if (_OPT1.Size < Size)
            {
                _OPT2 = new OfficeArtTertiaryFOPT();
                _OPT2.Read(reader);
            }

        }

        public  void Write(System.IO.BinaryWriter writer)
        {
            if (_OPT1!=null)
                _OPT1.Write(writer);
            if (_OPT2!=null)
                _OPT2.Write(writer);
        }


        public BiffRec Type
        {
            get
            {
                return BiffRec.GELFRAME;
            }
        }

        public int Size
        {
            get;
            set;
        }
    }

}
