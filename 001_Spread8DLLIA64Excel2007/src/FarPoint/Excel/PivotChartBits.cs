/*
 * Holds a PIVOTCHARTBITS record of 12 bytes: rt, an unused word, a 16-bit flag word and three
 * reserved words. Only the lowest bit of the flag word is kept, as fGXHide. Read and Write cover
 * the same byte layout, so a record read and written back keeps its length. Any flag bits other
 * than the lowest are dropped on the way.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class PivotChartBits : IBiff8Structure
    {
        ushort _rt;
        /// <summary>
        /// 2 bytes
        /// </summary>        
        public ushort rt
        {
            get
            {
                return _rt;
            }
            set
            {
                _rt = value;
            }

        }

        short _unused1;
        /// <summary>
        /// 2 bytes
        /// </summary>        
        public short unused1
        {
            get
            {
                return _unused1;
            }
            set
            {
                _unused1 = value;
            }

        }

        byte _fGXHide;
        /// <summary>
        /// 1 bytes
        /// </summary>        
        public byte fGXHide
        {
            get
            {
                return _fGXHide;
            }
            set
            {
                _fGXHide = value;
            }

        }

        short _reserved1;
        /// <summary>
        /// 2 bytes
        /// </summary>        
        public short reserved1
        {
            get
            {
                return _reserved1;
            }
            set
            {
                _reserved1 = value;
            }

        }

        short _reserved2;
        /// <summary>
        /// 2 bytes
        /// </summary>        
        public short reserved2
        {
            get
            {
                return _reserved2;
            }
            set
            {
                _reserved2 = value;
            }

        }

        short _reserved3;
        /// <summary>
        /// 2 bytes
        /// </summary>        
        public short reserved3
        {
            get
            {
                return _reserved3;
            }
            set
            {
                _reserved3 = value;
            }

        }

        /// <summary>
        /// Reads the record from the stream.
        /// </summary>
        /// <param name="reader"></param>
        public void Read(BinaryReader reader)
        {
            _rt = reader.ReadUInt16();
            _unused1 = reader.ReadInt16();
            // The flag word is read as two bytes and masked to bit 0, so 0x0003 gives fGXHide 1.
            // The value goes through the property setter, which stores it straight into the field.
            fGXHide = (byte)(reader.ReadInt16() & 1);
            _reserved1 = reader.ReadInt16();
            _reserved2 = reader.ReadInt16();
            _reserved3 = reader.ReadInt16();
        }
        /// <summary>
        /// Writes out the PivotChartBits record to the writer
        /// </summary>
        /// <param name="writer">A BinaryWriter to write to.</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(_rt);
            writer.Write(_unused1);
            // fGXHide and a zero byte together fill the two bytes the flag word took on read.
            // fGXHide is written as stored, so a value above 1 set by a caller is written as is.
            writer.Write(_fGXHide);
            writer.Write((byte)0);
            writer.Write(_reserved1);
            writer.Write(_reserved2);
            writer.Write(_reserved3);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.PIVOTCHARTBITS;
            }
        }

        public int Size
        {
            get
            {
                // rt and unused1, then the fGXHide byte and its zero padding byte, then three
                // reserved words: 12 bytes.
                return (2 + 2 + 1 + 1 + 2 + 2 + 2);
            }
        }


    }
}
