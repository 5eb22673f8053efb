/*
 * Holds the TextPropsStream record: a FrtHeader, a 32-bit value exposed as dwCheckSum, a 32-bit
 * byte count and that many raw bytes. Read and Write move these in that order. The Text property
 * converts the bytes to a string by inspecting them, and converts a string back to ASCII bytes.
 * Size needs both frtHeader and the byte array to be set.
 */
using System;
using System.IO;
using System.Text;
namespace FarPoint.Excel
{
    /// <summary>
    /// Implements the TextPropsStream BIFF Record.
    /// </summary>
    [CLSCompliant(false)]
    public class TextPropsStream : IBiff8Structure
    {
        FrtHeader mobjfrtHeader;
        int mdwChange_C;
        int mcb;
        byte[] mrgprop;

        public FrtHeader frtHeader
        {
            get { return mobjfrtHeader; }
            set { mobjfrtHeader = value; }
        }
        public int dwCheckSum
        {
            get { return mdwChange_C; }
            set { mdwChange_C = value; }
        }
        public string Text
        {
            get
            {
                // Any byte above 127 switches the whole decode to UTF-16 little-endian over the
                // first mcb bytes; otherwise ASCII is used. For example, bytes 0x41 0x00 0x42 0x00
                // all stay below 128, so they decode as ASCII to four characters: 'A', NUL, 'B',
                // NUL.
                if (mrgprop == null)
                {
                    return null;
                }
                bool unicode = false;
                for (int i = 0;
                    i < mrgprop.Length;
                    i++)
                {
                    if (mrgprop[i] > 127)
                    {
                        unicode = true;
                        break;
                    }
                }
                char[] charArray;
                if (unicode)
                {
                    charArray = System.Text.Encoding.Unicode.GetChars(mrgprop, 0, mcb);
                }
                else
                {

                    charArray = System.Text.Encoding.ASCII.GetChars(mrgprop, 0, mcb);
                }
                return new string(charArray);
            }
            set
            {
                // Encodes with ASCII, so non-ASCII characters become '?'. It also sets mcb to the
                // encoded length, so the count written matches the bytes written.
                mrgprop = System.Text.Encoding.ASCII.GetBytes(value);
                this.mcb = mrgprop.Length;

            }
        }
        #region IBiff8Structure
        /// <summary>
        /// Reads the BIFF record.
        /// </summary>
        /// <param name="reader">The binary reader from which to read the record contents.</param>
        public void Read(BinaryReader reader)
        {
            mobjfrtHeader = new FrtHeader();
            mobjfrtHeader.Read(reader);

            this.mdwChange_C = reader.ReadInt32();
            this.mcb = reader.ReadInt32();
            // The count comes straight from the data and decides how many bytes are read. If the
            // stream ends first, ReadBytes returns fewer bytes, while mcb keeps the value that was
            // read.
            this.mrgprop = reader.ReadBytes(mcb);

        }
        public void Write(BinaryWriter writer)
        {
            if (mobjfrtHeader != null)
            {
                mobjfrtHeader.Write(writer);
            }

            writer.Write(mdwChange_C);
            writer.Write(mcb);
            writer.Write(mrgprop);
        }
        public BiffRec Type
        {
            get
            {
                return BiffRec.TEXTPROPSSTREAM;
            }
        }
        public int Size
        {
            get
            {
                // The 4 + 4 covers the dwCheckSum value and the byte count that precede the bytes.
                return mobjfrtHeader.Size + 4 + 4 + mrgprop.Length;
            }
        }
        #endregion
    }
}
