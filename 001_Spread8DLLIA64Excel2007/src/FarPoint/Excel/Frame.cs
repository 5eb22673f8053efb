/*
 * Holds a FRAME record, 4 bytes in all: a 16-bit frt value followed by a 16-bit flag word from
 * which two booleans are decoded.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class Frame : IBiff8Structure
    {
        ushort _frt;

        public ushort frt
        {
            get { return _frt; }
            set { _frt=value; }
        }

      bool _fAutoSize;

        public bool fAutoSize
        {
            get { return _fAutoSize; }
            set { _fAutoSize = value; }
        }

     bool _fAutoPosition;

        public bool fAutoPosition
        {
            get { return _fAutoPosition; }
            set { _fAutoPosition=value; }
        }


        public void Read(System.IO.BinaryReader reader)
        {
            _frt = reader.ReadUInt16();
            Int16 grbit = reader.ReadInt16();
            // Bit 0 sets fAutoSize and bit 1 sets fAutoPosition. A flag word of 3 sets both; a
            // flag word of 2 sets only fAutoPosition.
            _fAutoSize = (grbit & 1) == 1;
            _fAutoPosition = (grbit & 2) == 2;
        }


        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(_frt);
            // The word is rebuilt from the two booleans alone, so any other bits present when read
            // come back as zero.
            Int16 grbit = 0;
            if(_fAutoSize)
            {
                grbit |= 1;
            }
            if(_fAutoPosition)
            {
                grbit |= 2;
            }
            writer.Write(grbit);
        }
        public BiffRec Type
        {
            get { return BiffRec.FRAME; }
        }

        public int Size
        {
            get { return 2+2; }
        }

    }
}
