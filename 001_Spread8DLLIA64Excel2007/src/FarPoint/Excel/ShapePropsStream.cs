/*
 * Holds a SHAPEPROPSSTREAM record in this order: an FrtHeader, wObjContext, a skipped 16-bit word,
 * a 32-bit checksum, a 32-bit byte count and that many bytes of text. Read fills the fields in
 * that order and Write emits them the same way, writing zero for the skipped word. The Text
 * property turns the byte buffer into a string and back, and setting it keeps cb in step with the
 * buffer.
 */
using System;
using System.IO;
using System.Text;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class ShapePropsStream : IBiff8Structure
    {

        private FrtHeader _frtHeader;//8

        public FrtHeader frtHeader
        {
            get { return _frtHeader; }
            set { _frtHeader = value; }
        }

        private ushort _wObjContext;//2

        public ushort wObjContext
        {
            get { return _wObjContext; }
            set { _wObjContext = value; }
        }


        /// <summary>
        /// The checksum is only carried through; nothing here computes or verifies it.
        /// </summary>
        private uint _dwChecksum;//4

        public uint dwChecksum
        {
            get { return _dwChecksum; }
            set { _dwChecksum = value; }
        }


        private int _cb;//4

        private byte[] _xbuf;//Variable


        public string Text
        {
            get
            {
                char[] chars = null;
                if (_xbuf != null)
                {
                    // Any byte above 0x7F makes the whole buffer decode as UTF-16 little-endian;
                    // otherwise it decodes as ASCII. Bytes 48 69 give "Hi" as ASCII.
                    bool unicode = false;
                    for (int i = 0; i < _xbuf.Length; i++)
                    {
                        if (_xbuf[i] > 0x7F)
                        {
                            unicode = true;
                            break;
                        }
                    }

                    if (unicode)
                    {
                        chars = Encoding.Unicode.GetChars(_xbuf, 0, _cb);
                    }else
                    {
                        chars = Encoding.ASCII.GetChars(_xbuf, 0, _cb);
                    }

                    return new string(chars);
                }

                return null;
            }
            set
            {
                // Setting always stores ASCII bytes and sets cb to their count.
                _xbuf = Encoding.ASCII.GetBytes(value);
                _cb = _xbuf.Length;
            }
        }

        public void Read(System.IO.BinaryReader reader)
        {
            _frtHeader = new FrtHeader();
            _frtHeader.Read(reader);
            _wObjContext = reader.ReadUInt16();
            Int16 nouvar = reader.ReadInt16();
            _dwChecksum = reader.ReadUInt32();
            _cb = reader.ReadInt32();
            _xbuf = reader.ReadBytes(_cb);
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            if (_frtHeader!=null)
            _frtHeader.Write(writer);
            writer.Write(_wObjContext);
            writer.Write((Int16) 0); //nouvar
            writer.Write(_dwChecksum);
            writer.Write(_cb);
            writer.Write(_xbuf);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.SHAPEPROPSSTREAM;
            }
        }

        public int Size
        {
            get
            {
                // Twelve fixed bytes after the header, plus the buffer length.
                return _frtHeader.Size + 2 + 2 + 4 + 4+_xbuf.Length;
            }
        }
    }


}
