namespace FarPoint.Excel
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements the AXIS BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class Axis : IBiff8Structure
    {
        private short mwType;

        public short wType
        {
            get
            {
                return this.mwType;
            }
            set
            {
                this.mwType = value;
            }
        }

        #region IBiff8Structure Members

        public void Read(BinaryReader reader)
        {
            this.mwType = reader.ReadInt16();
            // All LayoutRange is not supported. (There is no property to support this)
            reader.ReadInt32(); //x
            reader.ReadInt32(); //y
            reader.ReadInt32(); //dx
            reader.ReadInt32(); //dy

        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((short)this.mwType);
            writer.Write((int)0); //x
            writer.Write((int)0); //y
            writer.Write((int)0); //dx
            writer.Write((int)0); //dy
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.AXIS;
            }
        }

        public int Size
        {
            get
            {
                return 0x12;
            }
        }
        #endregion
    }
}
