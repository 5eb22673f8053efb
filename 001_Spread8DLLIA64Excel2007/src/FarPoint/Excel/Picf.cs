/*
 * Holds a PICF record, 14 bytes in all: a 16-bit ptyp, a reserved 16-bit word, a flag word holding
 * three single-bit flags, and a double numScale. The reserved word is discarded on read and
 * written as zero.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class Picf:IBiff8Structure
    {
        ushort _ptyp;
        byte _fTopBottom;
        byte _fBackFront;
        byte _fSide;

        double _numScale;

        public ushort ptyp
        {
            get { return _ptyp; }
            set { _ptyp=value; }
        }

        public byte fTopBottom
        {
            get { return _fTopBottom; }
            set { _fTopBottom=value; }
        }

        public byte fBackFront
        {
            get { return _fBackFront; }
            set { _fBackFront=value; }
        }

        public byte fSide
        {
            get { return _fSide; }
            set { _fSide=value; }
        }

        public double numScale
        {
            get { return _numScale; }
            set { _numScale=value; }
        }




        public void Read(System.IO.BinaryReader reader)
        {
            _ptyp = reader.ReadUInt16();
            Int16 reserved1 = reader.ReadInt16();
            Int16 grbit = reader.ReadInt16();

            // Bits 9, 10 and 11 become fTopBottom, fBackFront and fSide; a flag word of 0x0600
            // gives 1, 1 and 0.
            _fTopBottom = (byte)((grbit & 0x200)>>9);
            _fBackFront = (byte)((grbit & 0x400)>>10);
            _fSide = (byte)((grbit & 0x800)>>11);
  
            _numScale = reader.ReadDouble();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
        
            writer.Write(_ptyp);
            writer.Write((Int16)0);
            Int32 grbit = 0;
            // Each flag is shifted back to its own bit; any other bits seen on read are not kept.
            grbit = ((_fTopBottom<<9)|(_fBackFront<<10)|(_fSide<<11));
            writer.Write((Int16)grbit);
            writer.Write(_numScale);
        }
        public BiffRec Type
        {
            get { return BiffRec.PICF; }
        }

        public int Size
        {
            // Three 16-bit words plus the 8-byte double.
            get { return 2+2+2+8; }
        }

    }
}
