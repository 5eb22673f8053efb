using System;
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;

namespace FarPoint.Excel
{
    /// <summary>
    /// A group of shape.
    /// </summary>
    [System.CLSCompliant(false)]
    public class OfficeArtSpgrContainer : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
    {
        #region Fields

        OfficeArtRecordHeader _rh;
        IOfficeDrawingStructure[] _rgfb;
        private ClientAnchorType _anchorType;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OfficeArtSpgrContainer"/> class.
        /// </summary>
        public OfficeArtSpgrContainer()
        {
            AnchorType = Excel.ClientAnchorType.Sheet;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OfficeArtSpgrContainer"/> class.
        /// </summary>
        /// <param name="anchorType">Type of the anchor.</param>
        public OfficeArtSpgrContainer(ClientAnchorType anchorType)
        {
            AnchorType = anchorType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the type of the anchor.
        /// </summary>
        /// <value>The type of the anchor.</value>
        public ClientAnchorType AnchorType
        {
            get
            {
                return _anchorType;
            }
            set
            {
                _anchorType = value;
            }
        }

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
        /// Gets or sets the rgfb.
        /// </summary>
        /// <value>The rgfb.</value>
        public IOfficeDrawingStructure[] rgfb
        {
            get
            {
                return _rgfb;
            }
            set
            {
                _rgfb = value;
            }
        } 
        #endregion

        #region Methods

        /// <summary>
        /// Adds the file block.
        /// </summary>
        /// <param name="fileBlock">The file block.</param>
        public void AddFileBlock(IOfficeDrawingStructure fileBlock)
        {
            List<IOfficeDrawingStructure> list = new List<IOfficeDrawingStructure>();
            if (rgfb != null)
                list.AddRange(rgfb);
            list.Add(fileBlock);
            rgfb = list.ToArray();
        }

        /// <summary>
        /// Gets the type of the drawing data.
        /// </summary>
        /// <value>The type of the office drawing.</value>
        public OfficeArtRecordType OfficeDrawingType
        {
            get { return OfficeArtRecordType.ShapeGroupContainer; }
        }

        public OfficeArtSpContainer GetFirstSpContainer()
        {
            if (rgfb == null)
                return null;
            for (int i = 0; (i < rgfb.Length); i++)
            {
                if (rgfb[i] is OfficeArtSpContainer)
                    return (rgfb[i] as OfficeArtSpContainer);
            }
            return null;
        }

        /// <summary>
        /// Reads the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Read(BinaryReader reader)
        {
            rh = new OfficeArtRecordHeader();
            rh.Read(reader);

            List<IOfficeDrawingStructure> list = new List<IOfficeDrawingStructure>();
            long totalLength = 8;
            while (totalLength < rh.recLen)
            {
                if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeGroupContainer, reader))
                {
                    OfficeArtSpgrContainer spgr = new OfficeArtSpgrContainer(AnchorType);
                    spgr.Read(reader);
                    list.Add(spgr);
                    totalLength += spgr.Size;
                }
                else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeContainer, reader))
                {
                    OfficeArtSpContainer sp = new OfficeArtSpContainer(AnchorType);
                    sp.Read(reader);
                    list.Add(sp);
                    totalLength += sp.Size;
                }
                else
                    break;

            }
            rgfb = list.ToArray();
        }

        /// <summary>
        /// Reads the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        public int Read(byte[] buffer, int offset)
        {
            rh = new OfficeArtRecordHeader();
            offset = rh.Read(buffer, offset);

            List<IOfficeDrawingStructure> list = new List<IOfficeDrawingStructure>();
            long totalLength = 8;
            while (totalLength < rh.recLen)
            {
                if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeGroupContainer, buffer, offset))
                {
                    OfficeArtSpgrContainer spgr = new OfficeArtSpgrContainer(AnchorType);
                    offset = spgr.Read(buffer, offset);
                    list.Add(spgr);
                    totalLength += spgr.Size;
                }
                else if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeContainer, buffer, offset))
                {
                    OfficeArtSpContainer sp = new OfficeArtSpContainer(AnchorType);
                    offset = sp.Read(buffer, offset);
                    list.Add(sp);
                    totalLength += sp.Size;
                }
                else
                    break;

            }
            rgfb = list.ToArray();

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
            rh.recType = OfficeDrawingType;
            rh.recLen = (uint)(Size - 8);
            rh.Write(writer);

            for (int i = 0; (i < rgfb.Length); i++)
            {
                rgfb[i].Write(writer);
            }
        } 
        #endregion


        #region IBiff8Structure Members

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
                int size = 8;
                for (int i = 0; (i < rgfb.Length); i++)
                {
                    size += rgfb[i].Size;
                }
                return size;
            }
        }

        #endregion
    }
}
