using System;
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;

namespace FarPoint.Excel
{
    /// <summary>
    /// Regroup table
    /// </summary>
    [System.CLSCompliant(false)]
    public class OfficeArtFRITContainer : IOfficeDrawingStructure
    {
        #region Fields

        private OfficeArtRecordHeader _rh;
        private OfficeArtFRIT[] _List;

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
        /// Gets or sets the List.
        /// </summary>
        /// <value>The List.</value>
        public OfficeArtFRIT[] rgfrit
        {
            get
            {
                return _List;
            }
            set
            {
                _List = value;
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
            get { return OfficeArtRecordType.RegroupItem; }
        }

        /// <summary>
        /// Reads the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Read(BinaryReader reader)
        {
            rh = new OfficeArtRecordHeader();
            rh.Read(reader);

            rgfrit = new OfficeArtFRIT[rh.recInstance];
            for (int i = 0; (i < rgfrit.Length); i++)
            {
                rgfrit[i] = new OfficeArtFRIT();
                rgfrit[i].Read(reader);
            }
        }

        internal int Read(byte[] buffer, int offset)
        {
            rh = new OfficeArtRecordHeader();
            offset = rh.Read(buffer, offset);

            rgfrit = new OfficeArtFRIT[rh.recInstance];
            for (int i = 0; (i < rgfrit.Length); i++)
            {
                rgfrit[i] = new OfficeArtFRIT();
                offset = rgfrit[i].Read(buffer, offset);
            }

            return offset;
        }

        /// <summary>
        /// Writes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Write(BinaryWriter writer)
        {
            rh.recInstance = (ushort)rgfrit.Length;
            rh.recType = OfficeDrawingType;
            rh.recLen = (uint)(Size - 8);
            rh.Write(writer);

            for (int i = 0; (i < rgfrit.Length); i++)
            {
                rgfrit[i].Write(writer);
            }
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
                int size = rh.Size;
                for (int i = 0; (i < rgfrit.Length); i++)
                {
                    size += rgfrit[i].Size;
                }
                return size;
            }
        }
        #endregion
    }
}
