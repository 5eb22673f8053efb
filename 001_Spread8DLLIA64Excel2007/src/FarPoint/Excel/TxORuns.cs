/*
 * Reads and writes the continuation data that follows a text object. TXO_Continue1 holds the text
 * itself, and its character count is supplied up front. TxORuns holds the formatting runs, whose
 * total byte length is also supplied up front. TxORuns splits that length into eight-byte Run
 * entries followed by one eight-byte TxOLastRun. Each piece writes its fields back in the order it
 * read them, with zeros in place of ignored words.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [CLSCompliant(false)]
    public class TXO_Continue1 : IBiff8Structure
    {
        XLUnicodeStringNoCch _text;
        int _cchText;

        public XLUnicodeStringNoCch text
        {
            get { return _text; }
            set { _text = value; }
        }

        public int cchText
        {
            get { return _cchText; }
            private set { _cchText = value; }
        }

        /// <summary>
        /// The count passed here becomes text.cch during Read, cast to short.
        /// </summary>
        public TXO_Continue1(int cchText)
        {
            this.cchText = cchText;
        }

        /// <summary>
        /// Builds a new string object and sets its length before reading, because the stream
        /// carries no length of its own.
        /// </summary>
        public void Read(System.IO.BinaryReader reader)
        {

            text = new XLUnicodeStringNoCch();
            text.cch = (short) cchText;
            text.Read(reader);

        }

        public void Write(System.IO.BinaryWriter writer)
        {
            text.Write(writer);
        }

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get { return BiffRec.CONTINUE; }
        }

        /// <summary>
        /// Throws NullReferenceException until text has been read or assigned.
        /// </summary>
        public int Size
        {
            get { return text.Size; }
        }

        #endregion
    }

    [CLSCompliant(false)]
    public class TxORuns : IBiff8Structure
    {
        readonly int _size;
        Run[] _rgTxoRuns;
        TxOLastRun _lastRun;

        public TxORuns(int size)
        {
            // _size is the total byte length of the runs data and stays fixed after construction.
            _size = size;

        }

        public Run[] rgTxoRuns
        {
            get { return _rgTxoRuns; }
            set { _rgTxoRuns = value; }
        }

        public TxOLastRun lastRun
        {
            get { return _lastRun; }
            set { _lastRun = value; }
        }

        public void Read(System.IO.BinaryReader reader)
        {
            // All but the last eight bytes are Run entries. For example, 24 gives 24/8 - 1 = 2
            // Runs plus the last run. Integer division drops any remainder, so 20 gives one Run. A
            // size below 8 makes the length negative, and creating the array then throws
            // OverflowException.
            rgTxoRuns = new Run[_size/8 - 1];
            for (int i = 0; i < rgTxoRuns.Length; i++)
            {
                rgTxoRuns[i] = new Run();
                rgTxoRuns[i].Read(reader);
            }
            lastRun = new TxOLastRun();
            lastRun.Read(reader);
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            for (int i = 0; i < rgTxoRuns.Length; i++)
            {
                rgTxoRuns[i].Write(writer);
            }
            lastRun.Write(writer);
        }

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get { return BiffRec.CONTINUE; }
        }

        /// <summary>
        /// Returns the constructor value, not a count taken from rgTxoRuns, so assigning a
        /// different array changes what Write emits but not Size.
        /// </summary>
        public int Size
        {
            get { return _size; }
        }
        #endregion

    }

    /// <summary>
    /// Only ich and ifnt go through Read and Write. Font and FontColor are never read from or
    /// written to the stream.
    /// </summary>
    [CLSCompliant(false)]
    public class Run : IBiff8Structure
    {
        ushort _ich;
        ushort _ifnt;
        System.Drawing.Font _font;
        System.Drawing.Color _fontColor;

        public ushort ich
        {
            get { return _ich; }
            set { _ich = value; }
        }

        public ushort ifnt
        {
            get { return _ifnt; }
            set { _ifnt = value; }
        }

        public System.Drawing.Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public System.Drawing.Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }

        public void Read(System.IO.BinaryReader reader)
        {

            ich = reader.ReadUInt16();
            ifnt = reader.ReadUInt16();
            // Skips four bytes so each Run takes exactly eight bytes.
            reader.ReadUInt16();
            reader.ReadUInt16();

        }

        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(ich);
            writer.Write(ifnt);
            writer.Write((ushort)0);
            writer.Write((ushort)0);
        }

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            get { return 8; }
        }

        #endregion
    }

    /// <summary>
    /// Closes the run list. Only the cchText word is kept; the remaining six bytes are skipped on
    /// Read and written as zeros on Write.
    /// </summary>
    [CLSCompliant(false)]
    public class TxOLastRun : IBiff8Structure
    {
        ushort _cchText;

        public ushort cchText
        {
            get { return _cchText; }
            set { _cchText = value; }
        }
        public void Read(System.IO.BinaryReader reader)
        {
            cchText = reader.ReadUInt16();
            reader.ReadUInt16();
            reader.ReadUInt32();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(cchText);
            writer.Write((ushort)0);
            writer.Write((uint)0);
        }

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            get { return 8; }
        }

        #endregion
    }
}
