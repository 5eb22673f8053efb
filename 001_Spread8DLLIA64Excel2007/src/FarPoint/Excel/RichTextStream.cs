/*
 * Holds the RichTextStream record: a FrtHeader, a 32-bit checksum, a 32-bit byte count and that
 * many raw text bytes. Read and Write move these in that order, and the Text property converts the
 * stored bytes to a string and back. Size needs both frtHeader and the byte array to be set.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Implements the RichTextStream BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class RichTextStream : IBiff8Structure
    {
        FrtHeader mfrtHeader;
        int mdwCheckSum;
        int mlastCharPos;
        byte[] mmTxoMsg;

        public FrtHeader frtHeader
        {
            get { return mfrtHeader; }
            set { mfrtHeader = value; }
        }

        public int dwCheckSum
        {
            get { return mdwCheckSum; }
            set { mdwCheckSum = value; }
        }
        public string Text
        {
            get
            {
                // Chooses the decoding from the bytes themselves. If any byte is above 127, the
                // first mlastCharPos bytes are decoded as UTF-16 little-endian; otherwise they are
                // decoded as ASCII. For example, bytes 0x48 0x69 with a count of 2 give "Hi".
                if (mmTxoMsg == null)
                {
                    return null;
                }
                bool unicode = false;
                for (int i = 0;
                    i < mmTxoMsg.Length;
                    i++)
                {
                    if (mmTxoMsg[i] > 127)
                    {
                        unicode = true;
                        break;
                    }
                }
                char[] charArray;
                if (unicode)
                {
                    charArray = System.Text.Encoding.Unicode.GetChars(mmTxoMsg, 0, mlastCharPos);
                }
                else
                {

                    charArray = System.Text.Encoding.ASCII.GetChars(mmTxoMsg, 0, mlastCharPos);
                }
                return new string(charArray);
            }
            set
            {
                // Always encodes as ASCII, so any character outside ASCII is stored as '?'. The
                // count is set to the encoded length so that Write and Size stay consistent with
                // the bytes.
                mmTxoMsg = System.Text.Encoding.ASCII.GetBytes(value);
                mlastCharPos = mmTxoMsg.Length;

            }
        }
        #region IBiff8Structure
        public void Read(BinaryReader reader)
        {
            mfrtHeader = new FrtHeader();
            mfrtHeader.Read(reader);

            mdwCheckSum = reader.ReadInt32();

            mlastCharPos = reader.ReadInt32();
            mmTxoMsg = reader.ReadBytes(mlastCharPos);

        }
        public void Write(BinaryWriter writer)
        {
            if (mfrtHeader != null)
            {
                mfrtHeader.Write(writer);
            }

            writer.Write(mdwCheckSum);
            writer.Write(mlastCharPos);
            writer.Write(mmTxoMsg);


        }
        public BiffRec Type
        {
            get
            {
                return BiffRec.RICHTEXTSTREAM;
            }
        }
        public int Size
        {
            get
            {
                return mfrtHeader.Size + 4 + 4 + mmTxoMsg.Length;
            }
        }
        #endregion
    }
}
