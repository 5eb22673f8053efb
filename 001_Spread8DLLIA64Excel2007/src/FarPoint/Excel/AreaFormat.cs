/*
 * Holds a chart area's fill settings and converts them to and from the binary BIFF8 layout. The
 * layout is two LongRGB colors, a 16-bit fls value, a 16-bit flag word and two 16-bit palette
 * indexes. Read and Write handle these fields in the same order. The color properties map the
 * stored indexes to and from Color values through Biff8Palette.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class AreaFormat : IBiff8Structure
    {
        LongRGB _rgbFore; 

        public LongRGB rgbFore
        {
            get { return _rgbFore; }
            set { _rgbFore=value; }
        }

        LongRGB _rgbBack;

        public LongRGB rgbBack
        {
            get { return _rgbBack; }
            set { _rgbBack=value; }
        }

      ushort _fls; 

        public System.UInt16 fls
        {
            get { return _fls; }
            set { _fls = value; }
        }
            
        bool _fAuto;

        public bool fAuto
        {
            get { return _fAuto; }
            set { _fAuto=value; }
        }

        bool _fInvertNeg;

        public bool fInvertNeg
        {
            get { return _fInvertNeg; }
            set { _fInvertNeg=value; }
        }

        short _ieclrFore;

        public System.Drawing.Color icvForeColor
        {
            get { return Biff8Palette.GetColor(_ieclrFore); }
            // Keeps the palette index that Biff8Palette returns for the color, cast to short; the
            // getter turns that index back into a Color.
            set { _ieclrFore = (short)Biff8Palette.GetIndex(value, 78); }
        }

        short _ieclrBack;


        public System.Drawing.Color icvBackColor
        {
            get { return Biff8Palette.GetColor(_ieclrBack); }
            set { _ieclrBack = (short)Biff8Palette.GetIndex(value, 9); }
        }


        /// <summary>
        /// Builds new LongRGB objects, so colors set before the call are replaced; the reader must
        /// be at the start of the record body.
        /// </summary>
        public void Read(System.IO.BinaryReader reader)
        {
            _rgbFore = new LongRGB();
            _rgbFore.Read(reader);
            _rgbBack = new LongRGB();
            _rgbBack.Read(reader);
            _fls = reader.ReadUInt16();
            Int16 grbit = (Int16)reader.ReadInt16();
            // Only bit 0 (fAuto) and bit 1 (fInvertNeg) are kept, so a flag word of 7 reads as
            // both true and is written back as 3.
            _fAuto = (1==(grbit & 1));
            _fInvertNeg = (2==(grbit & 2));
            _ieclrFore = reader.ReadInt16();
            _ieclrBack = reader.ReadInt16();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            if (_rgbFore!=null)
                _rgbFore.Write(writer);
            if (_rgbBack!=null)
                _rgbBack.Write(writer);
            writer.Write(_fls);
            // Rebuilt from the two booleans alone; with both set the word is 1|2 = 3.
            Int16 grbit = 0;
            if(_fAuto)
            {
                grbit |= 1;
            }
            if(_fInvertNeg)
            {
                grbit |= 2;
            }
            writer.Write(grbit);
            writer.Write(_ieclrFore);
            writer.Write(_ieclrBack);

        }

        public BiffRec Type
        {
            get { return BiffRec.AREAFORAMT; }
        }

        public int Size
        {
            // Two LongRGB blocks plus four 2-byte fields: fls, flags and the two palette indexes.
            get { return 2*new LongRGB().Size+2+2+2+2; }
        }

    }
}
