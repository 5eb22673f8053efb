/*
 * Holds a chart line's format and converts it to and from the BIFF8 layout. The layout is a
 * LongRGB color, a line style, a 16-bit weight, a flag word and a palette index. Read and Write
 * use the same order. fAuto, fAxisOn and fAutoCo map to bits 0, 2 and 3 of the flag word, and
 * icvLineColor converts the stored index through Biff8Palette.
 */
using System;
using System.IO;
using System.Drawing;


namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class LineFormat : IBiff8Structure
    {
        LongRGB _rgb;
        LineStyle _lns;
        short _we;
        bool _fAuto;
        bool _fAxisOn;
        bool _fAutoCo;
        int _icv;

        public LongRGB rgb
        {
            get { return _rgb; }
            set { _rgb=value; }
        }

        public LineStyle lns
        {
            get { return _lns; }
            set { _lns=value; }
        }

        public Int16 we
        {
            get { return (Int16)_we; }
            set { _we = value; }
        }



        public bool fAuto
        {
            get { return _fAuto; }
            set { _fAuto=value; }
        }

        public bool fAxisOn
        {
            get { return _fAxisOn; }
            set { _fAxisOn=value; }
        }

        public bool fAutoCo
        {
            get { return _fAutoCo; }
            set { _fAutoCo=value; }
        }

      

        public System.Drawing.Color icvLineColor
        {
            get { return Biff8Palette.GetColor(_icv); }
            // The index is cast to short before it is stored in the int field, and Write later
            // emits its low 16 bits as a ushort.
            set { _icv = (short)Biff8Palette.GetIndex(value, 77); }
        }
        /// <summary>
        /// Reads the record from the	 stream
        /// </summary>
        /// <param name="reader"></param>
        public void Read(System.IO.BinaryReader reader)
        {

            // The color bytes come first in the record, so they are read before the style and
            // weight.
            _rgb = new LongRGB();
            _rgb.Read(reader);
            _lns = (LineStyle)reader.ReadUInt16();
            _we = reader.ReadInt16();
            Int16 grbit =(Int16) reader.ReadInt16();
            // Bit 1 is not tested, so a flag word of 15 reads as all three flags set and is
            // written back as 13.
            _fAuto = ((grbit & 1) == 1);
            _fAxisOn = ((grbit & 4) == 4);
            _fAutoCo = ((grbit & 8) == 8);
            _icv = reader.ReadInt16();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            if (_rgb!=null)
            _rgb.Write(writer);
            writer.Write((ushort)_lns);
            writer.Write(_we);
            // With fAuto and fAutoCo set and fAxisOn clear, the word becomes 1|8 = 9.
            Int16 grbit = 0;
            if(_fAuto)
            {
                grbit |= 1;
            }
            if(_fAxisOn)
            {
                grbit |= 4;
            }
            if(_fAutoCo)
            {
                grbit |= 8;
            }
            writer.Write(grbit);
            writer.Write((ushort)_icv);
        }
        public BiffRec Type
        {
            get { return BiffRec.LINEFORMAT; }
        }

        public int Size
        {
            // One LongRGB block plus four 2-byte fields: style, weight, flags and color index.
            get { return new LongRGB().Size+2+2+2+2; }
        }

    }
}
