using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Represents the plot area box around a chart.</summary>
    [CLSCompliant(false)]
    public class PlotArea : IBiff8Structure
    {
        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {}

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {}

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.PLOTAREA; }
        }

        /// <summary> Getting the plot area size </summary>
        public int Size
        {
            get
            {
                return 0;
            }
        }

    } // end class PlotArea
} // end namespace FarPoint.Excel
