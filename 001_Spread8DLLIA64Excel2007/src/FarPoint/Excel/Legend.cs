using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Describes the position and formatting of the chart's legend.</summary>
    [CLSCompliant(false)]
    public class Legend : IBiff8Structure
    {
        private int _x;
        private int _y;
        private int _dx;
        private int _dy;
        private byte _wSpace;
        private byte _fAutoPosition;
        private byte _unusedField = 1;
        private byte _fAutoPosX;
        private byte _fAutoPoxY;
        private byte _fVert;
        private byte _fWasDataTable;

        /// <summary>
        /// X coordinate of the upper right corner of the position rectangle for the legend.
        /// </summary>
        public int x
        {
            set { this._x = value; }
            get { return _x; }
        }
        /// <summary>
        /// Y coordinate of the upper right corner of the position rectangle for the legend.
        /// </summary>
        public int y
        {
            set { this._y = value; }
            get { return _y; }
        }
        /// <summary>
        /// Width of the position rectangle for the legend.
        /// </summary>
        public int dx
        {
            set { this._dx = value; }
            get { return _dx; }
        }
        /// <summary>
        /// Height of the position rectangle for the legend.
        /// </summary>
        public int dy
        {
            set { this._dy = value; }
            get { return _dy; }
        }
        /// <summary>
        /// Flag must be ignored
        /// </summary>
        public byte wSpace
        {
            set { this._wSpace = value; }
            get { return _wSpace; }
        }
        /// <summary>
        /// Whether to automatically position the legend. 
        /// </summary>
        public byte fAutoPosition
        {
            set { this._fAutoPosition = value; }
            get { return _fAutoPosition; }
        }
        /// <summary>
        /// Flag is unused.
        /// </summary>
        public byte UnusedField
        {
            set { this._unusedField = value; }
            get { return _unusedField; }
        }
        /// <summary>
        /// Whether to automatically collapse the width of the legend.
        /// </summary>
        public byte fAutoPosX
        {
            set { this._fAutoPosX = value; }
            get { return _fAutoPosX; }
        }
        /// <summary>
        /// Whether to automatically collapse the height of the legend.
        /// </summary>
        public byte fAutoPoxY
        {
            set { this._fAutoPoxY = value; }
            get { return _fAutoPoxY; }
        }
        /// <summary>
        /// Whether to display vertical legend.
        /// </summary>
        public byte fVert
        {
            set { this._fVert = value; }
            get { return _fVert; }
        }
        /// <summary>
        /// Whether the chart was displaying the data table when this structure was generated.
        /// </summary>
        public byte fWasDataTable
        {
            set { this._fWasDataTable = value; }
            get { return _fWasDataTable; }
        }

        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            this._x = reader.ReadInt32();
            this._y = reader.ReadInt32();
            this._dx = reader.ReadInt32();
            this._dy = reader.ReadInt32();
            reader.ReadByte();  // Must be 3
            this._wSpace = reader.ReadByte();
            short flags = reader.ReadInt16();
            this._fAutoPosition = (byte)(flags & 0x01);
            this._fAutoPosX = (byte)((flags & 0x04) >> 2);
            this._fAutoPoxY = (byte)((flags & 0x08) >> 3);
            this._fVert = (byte)((flags & 0x10) >> 4);
            this._fWasDataTable = (byte)((flags & 0x20) >> 5);
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._x);
            writer.Write(this._y);
            writer.Write(this._dx);
            writer.Write(this._dy);
            writer.Write((byte)3);  //must be 3  
            writer.Write(this._wSpace);
            int flags = this._fAutoPosition | (this._unusedField << 1) | (this._fAutoPosX << 2) | (this._fAutoPoxY << 3) | (this._fVert << 4) | (this._fWasDataTable << 5);
            writer.Write((short)flags);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.LEGEND; }
        }

        /// <summary> Getting the legend size</summary>
        public int Size
        {
            get { return 20; }
        }

    } // end class Legend
} // end namespace FarPoint.Excel
