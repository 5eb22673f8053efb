using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// EXTERNNAME record body (MS-XLS 2.4.105): a name in the workbook of the preceding SUPBOOK record. The body is
    /// read and written as an ExternDocName, the form of names of external workbooks and of add-in functions.
    /// </summary>
    [CLSCompliant(false)]
    public class ExternName : IBiff8Structure
    {
        public bool fBuiltIn;
        public bool fWantAdvise;
        public bool fWantPict;
        public bool fOle;
        public bool fOleLink;
        /// <summary>Clipboard format of a DDE link (10 bits).</summary>
        public ushort cf;
        public bool fIcon;
        public ExternDocName body = new ExternDocName();

        public void Read(BinaryReader reader)
        {
            ushort flags = reader.ReadUInt16();
            this.fBuiltIn = (flags & 0x0001) != 0;
            this.fWantAdvise = (flags & 0x0002) != 0;
            this.fWantPict = (flags & 0x0004) != 0;
            this.fOle = (flags & 0x0008) != 0;
            this.fOleLink = (flags & 0x0010) != 0;
            this.cf = (ushort) ((flags >> 5) & 0x03FF);
            this.fIcon = (flags & 0x8000) != 0;
            this.body = new ExternDocName();
            this.body.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            int flags = (this.fBuiltIn ? 0x0001 : 0) | (this.fWantAdvise ? 0x0002 : 0) | (this.fWantPict ? 0x0004 : 0)
                | (this.fOle ? 0x0008 : 0) | (this.fOleLink ? 0x0010 : 0) | ((this.cf & 0x03FF) << 5) | (this.fIcon ? 0x8000 : 0);
            writer.Write((ushort) flags);
            this.body.Write(writer);
        }

        public BiffRec Type
        {
            get { return BiffRec.EXTERNNAME; }
        }

        public int Size
        {
            get { return 2 + this.body.Size; }
        }
    }
}
