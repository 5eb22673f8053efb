using System;
using System.IO;
using FarPoint.Excel;

namespace FarPoint.Excel
{
    /// <summary>
    /// Regroup table entry
    /// </summary>
    [System.CLSCompliant(false)]
    public class OfficeArtFRIT : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
    {
        #region Fields

        private ushort _fridNew;
        private ushort _fridOld;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the new drawing.
        /// </summary>
        /// <value>The new drawing.</value>
        public ushort fridNew
        {
            get
            {
                return _fridNew;
            }
            set
            {
                _fridNew = value;
            }
        }

        /// <summary>
        /// Gets or sets the drawing for an existing drawing.
        /// </summary>
        /// <value>The drawing for an existing drawing.</value>
        public ushort fridOld
        {
            get
            {
                return _fridOld;
            }
            set
            {
                _fridOld = value;
            }
        }

        #endregion

        #region IOfficeDrawingStructure Members

        /// <summary>
        /// Gets the type of the drawing data.
        /// </summary>
        /// <value>The type of the office drawing.</value>
        public OfficeArtRecordType OfficeDrawingType
        {
            get { return OfficeArtRecordType.Unknown; }
        }

        /// <summary>
        /// Reads the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Read(BinaryReader reader)
        {
            fridNew = reader.ReadUInt16();
            fridOld = reader.ReadUInt16();
        }

        /// <summary>
        /// Reads the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        public int Read(byte[] buffer, int offset)
        {
            fridNew = (ushort)(buffer[offset++] | (buffer[offset++] << 8));
            fridOld = (ushort)(buffer[offset++] | buffer[offset++] << 8);

            return offset;
        }

        /// <summary>
        /// Writes the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Write(BinaryWriter writer)
        {
            writer.Write(fridNew);
            writer.Write(fridOld);
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public BiffRec Type
        {
            get
            {
                return BiffRec.NOTAVAILABLE;
            }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>The size.</value>
        public int Size
        {
            get
            {
                return 4;
            }
        }
        #endregion
    }
}
