/*
 * Holds a SERIESTEXT record: a 16-bit word that is read and discarded, then a ShortXLUnicodeString
 * holding the text.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class SeriesText : IBiff8Structure
    {

        private ShortXLUnicodeString _stText;//3 + variable
        //unused: ushort

        public ShortXLUnicodeString stText
        {
            get { return _stText; }
            set { _stText = value; }
        }




        public void Read(System.IO.BinaryReader reader)
        {
            Int16 unused = reader.ReadInt16();
            _stText = new ShortXLUnicodeString();
            _stText.Read(reader);
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            //unused
            writer.Write((Int16)0);
            // With stText null, only the two-byte leading word is written.
            if (_stText != null)
                _stText.Write(writer);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.SERIESTEXT;
            }
        }

        public int Size
        {
            get
            {
                // Two leading bytes plus whatever the string reports as its own size.
                return 2 + _stText.Size;
            }
        }


    }
}
