using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class PlotGrowth : IBiff8StructureOptimizedSupport
    {
        private Int32 _dxPlotGrowth;
        /// <summary>
        /// A 32-bit signed integer that specifies the plot horizontal growth factor
        /// </summary>
        public Int32 dxPlotGrowth
        {
            get { return _dxPlotGrowth; }
            set { _dxPlotGrowth = value; }
        }

        private Int32 _dyPlotGrowth;
        /// <summary>
        /// A 32-bit signed integer that specifies the plot vertical growth factor
        /// </summary>
        public Int32 dyPlotGrowth
        {
            get { return _dyPlotGrowth; }
            set { _dyPlotGrowth = value; }
        }

        /// <summary>
        /// Reads the record from the stream
        /// </summary>
        /// <param name="reader">A BinaryReader.</param>
        public void Read(System.IO.BinaryReader reader)
        {
            this._dxPlotGrowth = reader.ReadInt32();
            this._dyPlotGrowth = reader.ReadInt32();
        }




        /// <summary>
        /// Writes out the record to the writer
        /// </summary>
        /// <param name="writer">A BinaryWriter.</param>
        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(_dxPlotGrowth);
            writer.Write(_dyPlotGrowth);
        }

        public int Read(byte[] buffer, int offset)
        {
            this._dxPlotGrowth = (int)(((((buffer[offset++] | (buffer[offset++] << 8)) | (buffer[offset++] << 16)) | (buffer[offset++] << 24)) & 4294967295));
            this._dyPlotGrowth = (int)(((((buffer[offset++] | (buffer[offset++] << 8)) | (buffer[offset++] << 16)) | (buffer[offset++] << 24)) & 4294967295));
            return offset;
        }

        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }



        public BiffRec Type
        {
            get { return BiffRec.PLOTGROWTH; }
        }

        public int Size
        {
            get { return 4 + 4; }
        }
    }
}
