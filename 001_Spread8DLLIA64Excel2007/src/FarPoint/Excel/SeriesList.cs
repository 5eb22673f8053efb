using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Represents the list of series for a chart type group (linked list).</summary>
    [CLSCompliant(false)]
    public class SeriesList : IBiff8Structure
    {
        private ushort _cser;
        private ushort[] _rgiser;
        /// <summary>
        /// Number of series indexes in the array.
        /// </summary>
        public ushort cser
        {
            set { this._cser = value; }
            get { return _cser; }
        }

        /// <summary>
        /// The array of series indexes. 
        /// </summary>
        public ushort[] rgiser
        {
            set { this._rgiser = value; }
            get { return _rgiser; }
        }

        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            this._cser = reader.ReadUInt16();
            this._rgiser = new ushort[this._cser];
            for (int i = 0; i < this._rgiser.Length; i++)
                this._rgiser[i] = reader.ReadUInt16();
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this._cser);
            foreach (ushort val in this._rgiser)
                writer.Write(val);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.SERIESLIST; }
        }

        /// <summary> Getting the series list size</summary>
        public int Size
        {
            get 
            {
                return 2 + this._rgiser.Length * 2;
            }
        }
    } // end class SeriesList
} // end namespace FarPoint.Excel
