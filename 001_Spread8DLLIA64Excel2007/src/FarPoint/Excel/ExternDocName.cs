using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// ExternDocName (MS-XLS 2.5.97): the body of an EXTERNNAME record naming a defined name of another workbook
    /// or an add-in function (then ixals and the formula size are 0).
    /// </summary>
    [CLSCompliant(false)]
    public class ExternDocName : IBiff8Structure
    {
        /// <summary>One-based index of the sheet the name is local to; 0 for a workbook name.</summary>
        public ushort ixals;
        public ShortXLUnicodeString extName = new ShortXLUnicodeString();
        public ExtNameParsedFormula nameDefinition = new ExtNameParsedFormula();

        public void Read(BinaryReader reader)
        {
            this.ixals = reader.ReadUInt16();
            reader.ReadUInt16();
            this.extName = new ShortXLUnicodeString();
            this.extName.Read(reader);
            this.nameDefinition = new ExtNameParsedFormula();
            this.nameDefinition.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.ixals);
            writer.Write((ushort) 0);
            this.extName.Write(writer);
            this.nameDefinition.Write(writer);
        }

        public BiffRec Type
        {
            get { return BiffRec.NOTAVAILABLE; }
        }

        public int Size
        {
            get { return 4 + this.extName.Size + this.nameDefinition.Size; }
        }
    }
}
