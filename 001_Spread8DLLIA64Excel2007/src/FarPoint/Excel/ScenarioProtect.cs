/*
 * Reads and writes a BIFF8 scenario-protection record whose 16-bit value holds a single flag in
 * bit 0. The other bits are discarded when reading and written as zero, so the record is always 2
 * bytes.
 */
namespace FarPoint.Excel
{
    using System;
    using System.IO;

    public class ScenarioProtect : IBiff8Structure
    {
        private bool _scenProtect;

        public void Read(BinaryReader reader)
        {
            // Example: a stored 0x0003 gives true and 0x0002 gives false, and either one writes
            // back as 0x0001 or 0x0000.
            this._scenProtect = (reader.ReadInt16() & 1) == 1;
        }

        public void Write(BinaryWriter writer)
        {
            short num = 0;
            if (this._scenProtect)
            {
                num = (short) (num | 1);
            }
            writer.Write((short) num);
        }

        public bool fScenProtect
        {
            get
            {
                return this._scenProtect;
            }
            set
            {
                this._scenProtect = value;
            }
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.SCENPROTECT;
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
