/*
 * Holds one CATLAB chart record and converts it to and from a binary stream. Read and Write handle
 * the same layout in the same order: an FrtHeaderOld header, the offset and at words, a flag word
 * whose bit 0 is cAutoCatLabelReal, and a reserved word. Size reports the byte count of that
 * layout, and Type tags the record as CATLAB.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the CATLAB BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class CatLab : IBiff8Structure
    {
        private FrtHeaderOld mobjfrtHeaderOld;
        private ushort mwOffset;
        private ushort mat;
        private byte mcAutoCatLabelReal;

        public FrtHeaderOld frtHeaderOld
        {
            get
            {
                return this.mobjfrtHeaderOld;
            }
            set
            {
                this.mobjfrtHeaderOld = value;
            }
        }

        public ushort wOffset
        {
            get
            {
                return this.mwOffset;
            }
            set
            {
                // Only values from 0 through 1000 are accepted, and anything higher throws with a
                // message looked up in ExceptionStrings. Read assigns the field directly, so it
                // does not go through this check.
                if (value < 0 || value > 1000)
                {
                    throw (new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.WOffsetOutOfRange")));
                }
                this.mwOffset = value;
            }
        }

        public ushort at
        {
            get
            {
                return this.mat;
            }
            set
            {
                this.mat = value;
            }
        }

        public byte cAutoCatLabelReal
        {
            get
            {
                return this.mcAutoCatLabelReal;
            }
            set
            {
                this.mcAutoCatLabelReal = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            this.mobjfrtHeaderOld = new FrtHeaderOld();
            this.mobjfrtHeaderOld.Read(reader);

            this.mwOffset = reader.ReadUInt16();
            this.mat = reader.ReadUInt16();

            // Only bit 0 of the flag word is kept, so Write emits the other bits as zero.
            ushort wFlags = reader.ReadUInt16();
            this.mcAutoCatLabelReal = (byte)((wFlags & 0x0001) >> 0);
            // The reserved word is read only to move the stream past the end of the record.
            ushort nReserved = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            if (this.mobjfrtHeaderOld != null)
                this.mobjfrtHeaderOld.Write(writer);

            writer.Write((ushort)this.mwOffset);
            writer.Write((ushort)this.mat);

            writer.Write((ushort)this.mcAutoCatLabelReal);
            writer.Write((ushort)0);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.CATLAB;
            }
        }

        public int Size
        {
            get
            {
                // This is the header size plus four 2-byte words. It reads the header's Size, so
                // frtHeaderOld must be set by Read or by the setter first.
                return this.mobjfrtHeaderOld.Size + 2 + 2 + 2 + 2;
            }
        }
    }
}
