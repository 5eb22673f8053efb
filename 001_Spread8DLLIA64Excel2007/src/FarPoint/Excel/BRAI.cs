/*
 * Holds one BRAI chart record: two single-byte fields, a 16-bit flag word of which only the lowest
 * bit is kept, a 16-bit ifmt value and a trailing ChartParsedFormula. Read and Write walk these
 * fields in the same order, so a record read in can be written back out.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class BRAI:IBiff8Structure
    {
        byte _id;
        byte _rt;
        byte _fUnlinkedIfmt;
        
      

        ushort _ifmt;
        ChartParsedFormula _formula;

        public byte id
        {
            get { return _id; }
            set { _id=value; }
        }

        public byte rt
        {
            get { return _rt; }
            set { _rt=value; }
        }

        public byte fUnlinkedIfmt
        {
            get { return _fUnlinkedIfmt; }
            set { _fUnlinkedIfmt=value; }
        }





        public ushort ifmt
        {
            get { return _ifmt; }
            set { _ifmt=value; }
        }

        public ChartParsedFormula Formula
        {
            get { return _formula; }
            set { _formula=value; }
        }



        public void Read(System.IO.BinaryReader reader)
        {
            _id = reader.ReadByte();
            _rt = reader.ReadByte();
            Int16 grbit = reader.ReadInt16();

            // Only bit 0 survives: a flag word of 0x0003 gives fUnlinkedIfmt 1, and the other bits
            // are not written back.
            _fUnlinkedIfmt = (byte)(grbit & 0x1);
            _ifmt = reader.ReadUInt16();
            // The formula carries no length here; ChartParsedFormula.Read decides how many bytes
            // it consumes.
            _formula= new ChartParsedFormula();
            _formula.Read(reader);
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(_id);
            writer.Write(_rt);
            Int32 grbit = 0;
            grbit |= _fUnlinkedIfmt;
            writer.Write((Int16)grbit);
            writer.Write(_ifmt);

            if (_formula!=null)
                _formula.Write(writer);
        }


        public BiffRec Type
        {
            get { return BiffRec.BRAI; }
        }

        public int Size
        {
            get 
            {
                // Six fixed bytes: id, rt, the flag word and ifmt.
                int rt =1+1+2+2;
                // With no formula, two bytes are counted for it.
                rt += _formula == null ? 2 : _formula.Size;
                return rt;
            }
        }
    }
}
