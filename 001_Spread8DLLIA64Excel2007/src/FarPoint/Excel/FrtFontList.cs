/*
 * Holds an FRTFONTLIST record: an FrtHeaderOld, a version byte, a reserved byte, a 16-bit font
 * count and that many FontInFo entries. Read creates the header and each entry in turn and lets
 * each parse itself. Write emits the same sequence, but takes the entries from rgFontInfo rather
 * than from cFont.
 */
using System;
using System.IO;


namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class FrtFontList : IBiff8Structure
    {
        private FrtHeaderOld _frtHeaderOld;//8
        byte _verExcel;//1
        byte _reserved;//1
        ushort _cFont;//2
        FontInFo[] _rgFontInfo;//variable
        
        public  FrtHeaderOld frtHeaderOld
        {
            get { return _frtHeaderOld; }
            set { _frtHeaderOld=value; }
        }

        public byte verExcel
        {
            get { return _verExcel; }
            set { _verExcel=value; }
        }

        public byte reserved
        {
            get { return _reserved; }
            set { _reserved=value; }
        }

        public ushort cFont
        {
            get { return _cFont; }
            set { _cFont=value; }
        }

        public FontInFo[] rgFontInfo
        {
            get { return _rgFontInfo; }
            set { _rgFontInfo=value; }
        }





        public void Read(System.IO.BinaryReader reader)
        {
            _frtHeaderOld = new FrtHeaderOld();
            _frtHeaderOld.Read(reader);
            _verExcel = reader.ReadByte();
            _reserved = reader.ReadByte();
            _cFont = reader.ReadUInt16();
            // cFont decides how many entries are read; a count of 0 gives an empty array.
            _rgFontInfo = new FontInFo[_cFont];
            for (int c=0;c<_cFont;c++)
            {
                _rgFontInfo[c] = new FontInFo();
                _rgFontInfo[c].Read(reader);
           }

        }

        public void Write(System.IO.BinaryWriter writer)
        {
            if (_frtHeaderOld!=null)
            _frtHeaderOld.Write(writer);
            writer.Write(_verExcel);
            writer.Write(_reserved);
            // cFont is written as stored. After replacing rgFontInfo, set it to the new array
            // length so the record reads back with the same number of entries.
            writer.Write(_cFont);
            foreach (FontInFo fii in _rgFontInfo)
            {
                fii.Write(writer);
            }
        }
        public BiffRec Type
        {
            get
            {
                return BiffRec.FRTFONTLIST;
            }
        }

        public int Size
        {
            get
            {
                // Header and entry sizes come from freshly constructed instances, so each FontInFo
                // is counted at the size a new one reports. If the header reported 8 and each
                // entry 4, three entries would give 8 + 4 + 12 = 24.
                return new FrtHeaderOld().Size + 1 + 1 + 2 + _rgFontInfo.Length*new FontInFo().Size;
            }
        }

    }
}
