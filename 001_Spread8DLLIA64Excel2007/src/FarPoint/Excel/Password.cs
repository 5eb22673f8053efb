/*
 * Round-trips a single 16-bit password value through a BIFF8 record of fixed size 2, holding it in
 * an int in the meantime.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class Password : IBiff8Structure
    {
        private int _password;

        public void Read(BinaryReader reader)
        {
            // ReadInt16 sign-extends, so a stored 0xFFFF becomes -1. Write casts back to short and
            // keeps only the low 16 bits, so setting 70000 writes 4464.
            this._password = reader.ReadInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((short) this._password);
        }

        public int wPassword
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.PASSWORD;
            }
        }

        public int Size
        {
            get
            {
                return 2;
            }
        }
    }
}
