using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Specifies surface chart-type properties that are not properties of an individual series.</summary>
    [CLSCompliant(false)]
    public class Surf : IBiff8Structure
    {
        private byte _fFillSurface;
        private byte _f3DPhongShade;

        /// <summary>
        /// Whether to fill the surface.
        /// </summary>
        public byte fFillSurface
        {
            set { this._fFillSurface = value; }
            get { return _fFillSurface; }
        }
        /// <summary>
        /// Whether to use the 3D phong shading.
        /// </summary>
        public byte f3DPhongShade
        {
            set { this._f3DPhongShade = value; }
            get { return _f3DPhongShade; }
        }

        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            short flags = reader.ReadInt16();
            this._fFillSurface = (byte)(flags & 0x01);
            this._f3DPhongShade = (byte)((flags & 0x02) >> 1);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            int flags = this._fFillSurface | (this._f3DPhongShade << 1);
            writer.Write((short)flags);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.SURF; }
        }

        /// <summary> Getting the surf size</summary>
        public int Size
        {
            get { return 2; }
        }

    } // end class Surf
} // end namespace FarPoint.Excel
