using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Describes the beginning of the format block for one chart series type in a combination chart.</summary>
    [CLSCompliant(false)]
    public class ChartFormat : IBiff8Structure
    {
        private byte _fVaried;
        private short _icrt;

        /// <summary>
        /// The automatic varying point color. 
        /// </summary>
        public byte fVaried
        {
            set { this._fVaried = value; }
            get { return _fVaried; }
        }
        /// <summary>
        /// The automatic varying point index number that references into the custom data point.
        /// </summary>
        public short icrt
        {
            set
            {
                if (value > 9)
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.IcrtOutOfRange"));
                this._icrt = value;
            }
            get { return _icrt; }
        }

        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            reader.ReadBytes(16);        // rt and grfIt
            short flags = reader.ReadInt16();
            this._fVaried = (byte)(flags & 0x0001);
            this._icrt = reader.ReadInt16();
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(0);   // rt
            writer.Write(0);   // grfit
            writer.Write(0);
            writer.Write(0);

            writer.Write((short)this._fVaried);
            writer.Write(this._icrt);
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.CHARTFORMAT; }
        }

        /// <summary> Getting the chart format size </summary>
        public int Size
        {
            get { return 20; }
        }

    } // end class ChartFormat
} // end namespace FarPoint.Excel
