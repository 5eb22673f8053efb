/*
 * Holds the DATALABEXTCONTENTS record: a FrtHeader, a 16-bit word of five one-bit flags, and an
 * XLUnicodeStringMin2 separator. Read creates a fresh header and separator and fills them in
 * record order. Write emits the same order but leaves out the header or separator when it is null.
 * Size counts a null part as 0 bytes, so it agrees with what Write emits.
 */
using System;
using System.IO;
namespace FarPoint.Excel
{
    /// <summary>
    /// Implements the DATALABEXTCONTENTS BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class DataLabExtContents : IBiff8Structure
    {
        FrtHeader mobjfrtHeader;
        byte mbytfSerName; // 1 bit
        byte mbytfCatName; // 1 bit
        byte mbytfValue; // 1 bit
        byte mbytfPercent; // 1 bit
        byte mbytfBubSize; // 1 bit
        XLUnicodeStringMin2 mobjrgchSep;

        public FrtHeader frtHeader
        {
            get { return mobjfrtHeader; }
            set { mobjfrtHeader = value; }
        }
        public byte fSerName
        {
            get { return mbytfSerName; }
            set { mbytfSerName = value; }
        }
        public byte fCatName
        {
            get { return mbytfCatName; }
            set { mbytfCatName = value; }
        }
        public byte fValue
        {
            get { return mbytfValue; }
            set { mbytfValue = value; }
        }
        public byte fPercent
        {
            get { return mbytfPercent; }
            set { mbytfPercent = value; }
        }
        public byte fBubSize
        {
            get { return mbytfBubSize; }
            set { mbytfBubSize = value; }
        }
        public XLUnicodeStringMin2 rgchSep
        {
            get { return mobjrgchSep; }
            set { mobjrgchSep = value; }
        }

        #region IBiff8Structure
        public void Read(BinaryReader reader)
        {
            mobjfrtHeader = new FrtHeader();
            mobjfrtHeader.Read(reader);

            // Only bits 0 to 4 are kept, each reduced to 0 or 1; for example, 0x0005 sets fSerName
            // and fValue. Higher bits are dropped and written back as 0.
            ushort flags = reader.ReadUInt16();
            mbytfSerName = (byte)((flags & 0x0001) >> 0);
            mbytfCatName = (byte)((flags & 0x0002) >> 1);
            mbytfValue = (byte)((flags & 0x0004) >> 2);
            mbytfPercent = (byte)((flags & 0x0008) >> 3);
            mbytfBubSize = (byte)((flags & 0x0010) >> 4);

            mobjrgchSep = new XLUnicodeStringMin2();
            mobjrgchSep.Read(reader);
        }
        public void Write(BinaryWriter writer)
        {
            if (mobjfrtHeader != null)
            {
                mobjfrtHeader.Write(writer);
            }

            // Each flag is shifted into its bit without masking, so every flag field should hold 0
            // or 1. A 2 in fSerName would also set the fCatName bit.
            ushort flags = 0;
            flags |= (ushort)(mbytfSerName << 0);
            flags |= (ushort)(mbytfCatName << 1);
            flags |= (ushort)(mbytfValue << 2);
            flags |= (ushort)(mbytfPercent << 3);
            flags |= (ushort)(mbytfBubSize << 4);
            writer.Write((ushort)flags);

            if (mobjrgchSep != null)
            {
                mobjrgchSep.Write(writer);
            }
        }
        public BiffRec Type
        {
            get
            {
                return BiffRec.DATALABEXTCONTENTS;
            }
        }
        public int Size
        {
            get
            {
                // The 2 is the flag word, which is always counted and always written, even when
                // both objects are null.
                return ((mobjfrtHeader != null) ? mobjfrtHeader.Size : 0) + 2 + ((mobjrgchSep != null) ? mobjrgchSep.Size : 0);
            }
        }
        #endregion
    }
}
