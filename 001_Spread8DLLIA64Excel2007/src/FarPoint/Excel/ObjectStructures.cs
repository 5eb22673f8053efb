/*
 * Reads and writes three fixed-size sub-structures of an object record: a 22-byte FtCmo, a
 * six-byte FtGmo and a six-byte FtCf. Read and Write take each field in the same order and use the
 * same widths, so a value read from a stream can be written straight back. Reserved or unused
 * words are skipped on Read and written as zeros on Write. Each structure reports
 * BiffRec.NOTAVAILABLE as its Type. Size gives the exact byte count Write emits.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// Holds the common object data: the ft, cb, ot and id words, then one word of option bits,
    /// then twelve reserved bytes.
    /// </summary>
    [CLSCompliant(false)]
    public class FtCmo : IBiff8Structure
    {
        private ushort _ft;
        private ushort _cb;
        private ushort _ot;
        private ushort _id;
        private bool _fLocked;
        private bool _fDefaultSize;
        private bool _fPublished;
        private bool _fPrint;
        private bool _fDisabled;
        private bool _fUIObj;
        private bool _fRecalcObj;
        private bool _fRecalcObjAlways;

        public ushort ft
        {
            get { return _ft; }
            set { _ft = value; }
        }

        public ushort cb
        {
            get { return _cb; }
            set { _cb = value; }
        }

        public ushort ot
        {
            get { return _ot; }
            set { _ot = value; }
        }

        public ushort id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool fLocked
        {
            get { return _fLocked; }
            set { _fLocked = value; }
        }

        public bool fDefaultSize
        {
            get { return _fDefaultSize; }
            set { _fDefaultSize = value; }
        }

        public bool fPublished
        {
            get { return _fPublished; }
            set { _fPublished = value; }
        }

        public bool fPrint
        {
            get { return _fPrint; }
            set { _fPrint = value; }
        }

        public bool fDisabled
        {
            get { return _fDisabled; }
            set { _fDisabled = value; }
        }

        public bool fUIObj
        {
            get { return _fUIObj; }
            set { _fUIObj = value; }
        }

        public bool fRecalcObj
        {
            get { return _fRecalcObj; }
            set { _fRecalcObj = value; }
        }

        public bool fRecalcObjAlways
        {
            get { return _fRecalcObjAlways; }
            set { _fRecalcObjAlways = value; }
        }

        /// <summary>
        /// Fields must be read in this exact sequence because the stream holds them back to back
        /// with no tags.
        /// </summary>
        public void Read(System.IO.BinaryReader reader)
        {
            ft = reader.ReadUInt16();
            cb = reader.ReadUInt16();
            ot = reader.ReadUInt16();
            id = reader.ReadUInt16();

            ushort tmp;
            // Only eight bits of the option word are kept. For example, 0x0011 sets fLocked
            // (0x0001) and fPrint (0x0010) and leaves the other flags false. Any bit not tested
            // here is lost when the object is written again.
            tmp = reader.ReadUInt16();
            fLocked = (tmp & (ushort)(0x0001)) == (ushort)(0x0001);
            fDefaultSize = (tmp & (ushort)(0x0004)) == (ushort)(0x0004);
            fPublished = (tmp & (ushort)(0x0008)) == (ushort)(0x0008);
            fPrint = (tmp & (ushort)(0x0010)) == (ushort)(0x0010);
            fDisabled = (tmp & (ushort)(0x0080)) == (ushort)(0x0080);
            fUIObj = (tmp & (ushort)(0x0100)) == (ushort)(0x0100);
            fRecalcObj = (tmp & (ushort)(0x0200)) == (ushort)(0x0200);
            fRecalcObjAlways = (tmp & (ushort)(0x1000)) == (ushort)(0x1000);

            // Skips the twelve reserved bytes so the reader ends on the byte after this 22-byte
            // structure.
            reader.ReadUInt32();
            reader.ReadUInt32();
            reader.ReadUInt32();


        }

        /// <summary>
        /// Rebuilds the option word from the flags, starting from zero, so only the eight flag bits
        /// can be set in the output.
        /// </summary>
        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(ft);
            writer.Write(cb);
            writer.Write(ot);
            writer.Write(id);

            ushort tmp = 0;
            
            if (fLocked)
            {
                tmp |= (ushort)(0x0001);
            }
            if (fDefaultSize)
            {
                tmp |= (ushort)(0x0004);
            }
            if (fPublished)
            {
                tmp |= (ushort)(0x0008);
            }
            if (fPrint)
            {
                tmp |= (ushort)(0x0010);
            }
            if (fDisabled)
            {
                tmp |= (ushort)(0x0080);
            }
            if (fUIObj)
            {
                tmp |= (ushort)(0x0100);
            }
            if (fRecalcObj)
            {
                tmp |= (ushort)(0x0200);
            }
            if (fRecalcObjAlways)
            {
                tmp |= (ushort)(0x1000);
            }

            writer.Write(tmp);

            // Writes twelve zero bytes in place of the reserved area that Read skipped.
            writer.Write((uint)0);
            writer.Write((uint)0);
            writer.Write((uint)0);

        }

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        /// <summary>
        /// Two bytes each for ft, cb, ot, id and the option word, plus twelve reserved bytes, gives
        /// 10 + 12 = 22.
        /// </summary>
        public int Size
        {
            get { return 22; }
        }

        #endregion
    }

    /// <summary>
    /// Keeps six bytes of object data that this code does not interpret.
    /// </summary>
    public class FtGmo : UndefinedBiff8Structure
    {
        public FtGmo() : base(6, BiffRec.NOTAVAILABLE) { }
    }

    /// <summary>
    /// Holds the ft and cb header words and a single cf value.
    /// </summary>
    [CLSCompliant(false)]
    public class FtCf : IBiff8Structure
    {
        private ushort _ft;
        private ushort _cb;
        private ushort _cf;
        /// <summary>
        /// Write always emits these constants in place of ft and cb, so values that were read or
        /// assigned to those properties never reach the output.
        /// </summary>
        const ushort _ftV = 0x7;
        const ushort _cbV = 2;

        public ushort ft
        {
            get { return _ft; }
            set { _ft = value; }
        }

        public ushort cb
        {
            get { return _cb; }
            set { _cb = value; }
        }

        public ushort cf
        {
            get { return _cf; }
            set { _cf = value; }
        }

        /// <summary>
        /// Stores the stream's ft and cb as read, without checking them against the constants.
        /// </summary>
        public void Read(System.IO.BinaryReader reader)
        {
            this.ft = reader.ReadUInt16();
            this.cb = reader.ReadUInt16();
            this.cf = reader.ReadUInt16();

        }

        public void Write(System.IO.BinaryWriter writer)
        {

            writer.Write(_ftV);
            writer.Write(_cbV);
            writer.Write(cf);
        }

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        /// <summary>
        /// Three two-byte words give 6.
        /// </summary>
        public int Size
        {
            get { return 6; }
        }

        #endregion
    }
}
