/*
 * Reads and writes the fixed part of a text-object record. This covers the alignment and option
 * bits, the rotation, a six-byte block whose layout depends on the object type, three counts, and
 * a trailing formula structure. The object type is given to the constructor, and Read uses it to
 * pick how the six-byte block is handled. Write packs the same bits back and writes the block and
 * counts in the same order. Write and Size both depend on fmla, so fmla must be set before either
 * is called.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    [CLSCompliant(false)]
    public class TXO : IBiff8Structure
    {
        int _cmo_ot;
        byte _hAlignment;
        byte _vAlignment;
        bool _fLockText;
        bool _fJustLast;
        bool _fSecretEdit;
        ushort _rot;
        ControlInfo _controlInfo;
        ushort _cchText;
        ushort _cbRuns;
        ushort _ifntEmpty;
        ObjFmla _fmla;

        /// <summary>
        /// cmo_ot can only be set here; it later chooses whether Read keeps the six-byte block as a
        /// ControlInfo.
        /// </summary>
        public TXO(int cmo_ot)
        {
            this.cmo_ot = cmo_ot;
        }

        public int cmo_ot
        {
            get { return _cmo_ot; }
            private set { _cmo_ot = value; }
        }

        public byte hAlignment
        {
            get { return _hAlignment; }
            set { _hAlignment = value; }
        }

        public byte vAlignment
        {
            get { return _vAlignment; }
            set { _vAlignment = value; }
        }

        public bool fLockText
        {
            get { return _fLockText; }
            set { _fLockText = value; }
        }

        public bool fJustLast
        {
            get { return _fJustLast; }
            set { _fJustLast = value; }
        }

        public bool fSecretEdit
        {
            get { return _fSecretEdit; }
            set { _fSecretEdit = value; }
        }

        public ushort rot
        {
            get { return _rot; }
            set { _rot = value; }
        }

        public ControlInfo controlInfo
        {
            get { return _controlInfo; }
            set { _controlInfo = value; }
        }

        public ushort cchText
        {
            get { return _cchText; }
            set { _cchText = value; }
        }

        public ushort cbRuns
        {
            get { return _cbRuns; }
            set { _cbRuns = value; }
        }

        public ushort ifntEmpty
        {
            get { return _ifntEmpty; }
            set { _ifntEmpty = value; }
        }

        public ObjFmla fmla
        {
            get { return _fmla; }
            set { _fmla = value; }
        }

        public void Read(System.IO.BinaryReader reader)
        {
            // the options record can be one of 5 possible options
            // each with a different structure corresponding to the meanings of the objects:
            // pictureObjects, button objects, checkbox objects, editbox or dropdown objects,
            // or group box objects. TextObjects don't have a corresponding object type
            // and use the default structure which is indicated by a zero(0). 
            // from MS Article: http://support.microsoft.com/kb/211269

            ushort tmp;
            // Alignment fields are three-bit values. For example, 0x0026 gives hAlignment (0x0026
            // & 0x000E) >> 1 = 3 and vAlignment (0x0020) >> 4 = 2.
            tmp = reader.ReadUInt16();
            hAlignment = (byte)((tmp & (ushort)(0x000E)) >> 1);
            vAlignment = (byte)((tmp & (ushort)(0x0070)) >> 4);
            fLockText = (tmp & (ushort)(0x0200)) == (ushort)(0x0200);
            fJustLast = (tmp & (ushort)(0x4000)) == (ushort)(0x4000);
            fSecretEdit = (tmp & (ushort)(0x8000)) == (ushort)(0x8000);

            rot = reader.ReadUInt16();

            // For types 0, 5, 7, 11, 12 and 14 the block is kept in a new ControlInfo. Any other
            // type discards a ushort and a uint, which is six bytes. Both paths are sized for six
            // bytes, so the fields that follow start at the same offset either way. On the default
            // path, controlInfo keeps whatever value it had.
            switch (cmo_ot)
            {
                case 0:
                case 5:
                case 7:
                case 11:
                case 12:
                case 14:
                    controlInfo = new ControlInfo();
                    controlInfo.Read(reader);
                    break;

                default:
                    reader.ReadUInt16();
                    reader.ReadUInt32();
                    break;
            }

            cchText = reader.ReadUInt16();
            cbRuns = reader.ReadUInt16();
            ifntEmpty = reader.ReadUInt16();


            // A fresh ObjFmla is built on every Read, replacing any earlier value.
            fmla = new ObjFmla(false);
            fmla.Read(reader);
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            ushort tmp = 0;
            // hAlignment and vAlignment are shifted without masking. They must each fit in three
            // bits, or they spill into the neighbouring bits and Read will decode different
            // values.
            tmp |= (ushort)(hAlignment << 1 );
            tmp |= (ushort)(vAlignment << 4);
            if (fLockText)
            {
                tmp |= (ushort)(0x0200);
            }
            if (fJustLast)
            {
                tmp |= (ushort)(0x4000);
            }
            if (fSecretEdit)
            {
                tmp |= (ushort)(0x8000);
            }
            writer.Write(tmp);
            writer.Write(rot);
            // A null controlInfo is written as six zero bytes, matching the length of the block
            // Read skips.
            if (controlInfo != null)
            {
                controlInfo.Write(writer);
            }
            else
            {
                writer.Write((ushort)0);
                writer.Write((uint)0);
            }

            writer.Write(cchText);
            writer.Write(cbRuns);
            writer.Write(ifntEmpty);

            // Throws NullReferenceException if fmla was never read or assigned.
            fmla.Write(writer);
        }

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get { return BiffRec.TXO; }
        }

        public int Size
        {
            // 16 is the fixed part: two bytes each for the option word, rot, cchText, cbRuns and
            // ifntEmpty, plus the six-byte block.
            get { return 16 + fmla.Size; }
        }

        #endregion
    }
}
