using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Specifies which points from the custom pie or bar chart appear in the primary pie or bar chart.
    /// If a point does not appear in either the primary and secondary chart, is has been omitted.</summary>
    [CLSCompliant(false)]
    public class BopPopCustom : IBiff8Structure
    {
        private int size;
        private ushort _cxi;
        private byte[] _rggrbit;

        /// <summary>
        /// Number of bits in the rggrbit bitarray.
        /// </summary>
        public ushort cxi
        {
            set
            {
                if (value > 32000)
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfCxiRange"));
                this._cxi = value;
            }
            get { return _cxi; }
        }
        /// <summary>
        /// Bit array containing flags as to whether a value (in order of index) should be in the primary pie or bar. 
        /// (0 = primary, 1 = secondary, value omitted).
        /// </summary>
        public byte[] rggrbit
        {
            set { this._rggrbit = value; }
            get { return _rggrbit; }
        }
        /// <summary>
        /// Constructor BopPopCustom
        /// </summary>
        /// <param name="size">size of BopPopCustom</param>
        public BopPopCustom(int size)
        {
            this.size = size;
        }

        /// <summary> Reads from binaryReader stream</summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            this._cxi = reader.ReadUInt16();
            int rggrbitSize = (int)(Math.Floor((double)(this._cxi / 8))) + 1;
            this._rggrbit = reader.ReadBytes(rggrbitSize);
        }

        /// <summary> Writes to binaryWriter stream</summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._cxi);
            writer.Write(this._rggrbit);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.BOPPOPCUSTOM; }
        }

        /// <summary> Getting the bopPopCustom size </summary>
        public int Size
        {
            get { return this.size; }
        }
    }
}
