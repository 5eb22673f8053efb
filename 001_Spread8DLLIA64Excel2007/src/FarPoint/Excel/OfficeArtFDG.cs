using System;
using System.IO;
using FarPoint.Excel;

namespace FarPoint.Excel
{
    /// <summary>
    /// Drawing data 
    /// </summary>
    [System.CLSCompliant(false)]
    public class OfficeArtFDG : IOfficeDrawingStructure
    {
        #region Fields

        private OfficeArtRecordHeader _rh;
        private uint _csp;
        private uint _spidCur;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the rh.
        /// </summary>
        /// <value>The rh.</value>
        public OfficeArtRecordHeader rh
        {
            get
            {
                return _rh;
            }
            set
            {
                _rh = value;
            }
        }

        /// <summary>
        /// Gets or sets the CSP.
        /// </summary>
        /// <value>The CSP.</value>
        public uint csp
        {
            get
            {
                return _csp;
            }
            set
            {
                _csp = value;
            }
        }

        /// <summary>
        /// Gets or sets the spid cur.
        /// </summary>
        /// <value>The spid cur.</value>
        public uint spidCur
        {
            get
            {
                return _spidCur;
            }
            set
            {
                _spidCur = value;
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
            get { return OfficeArtRecordType.Drawing; }
        }

        /// <summary>
        /// Reads the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Read(BinaryReader reader)
        {
            rh = new OfficeArtRecordHeader();
            rh.Read(reader);

            csp = reader.ReadUInt32();
            spidCur = reader.ReadUInt32();
        }

        internal int Read(byte[] buffer, int offset)
        {
            rh = new OfficeArtRecordHeader();
            offset = rh.Read(buffer, offset);

            csp = (uint)(buffer[offset++] | buffer[offset++] << 8 | buffer[offset++] << 16) | ((uint)buffer[offset++] << 24);
            spidCur = (uint)(buffer[offset++] | buffer[offset++] << 8 | buffer[offset++] << 16) | ((uint)buffer[offset++] << 24);

            return offset;
        }

        /// <summary>
        /// Writes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Write(BinaryWriter writer)
        {
            rh.recType = OfficeDrawingType;
            rh.recLen = 8;
            rh.Write(writer);

            writer.Write(csp);
            writer.Write(spidCur);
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
                return 16;
            }
        }
        #endregion
    }
}
