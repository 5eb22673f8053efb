/*
 * Models one sheet's drawing container as a record header followed by optional parts in a fixed
 * order: drawing data, regroup items, a group shape, a shape, any further shape and group
 * containers kept as deletedShapes, and solvers. Both Read overloads, one over a BinaryReader and
 * one over a byte array and offset, parse the same sequence. Each takes a part only when the next
 * record has its type, and gives every shape or group container it builds the container's anchor
 * type. Write emits the present parts in the same order, after a header whose type and length it
 * recomputes from Size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;

namespace FarPoint.Excel
{
    /// <summary>
    /// A drawing container which specifies the location of all the drawings on a given sheet.
    /// </summary>
    [System.CLSCompliant(false)]
    public class OfficeArtDgContainer : IOfficeDrawingStructure
    {
        #region Fields

        /// <summary>
        /// These are the parts in serialization order; a null part is absent, and both Size and
        /// Write skip it.
        /// </summary>
        private OfficeArtRecordHeader _rh;
        private OfficeArtFDG _drawingData;
        private OfficeArtFRITContainer _regroupItems;
        private OfficeArtSpgrContainer _groupShape;
        private OfficeArtSpContainer _shape;
        /// <summary>
        /// Holds every shape and group container that follows the first group shape and shape, in
        /// stream order, mixed in one array.
        /// </summary>
        private IOfficeDrawingStructure[] _deletedShape;
        private OfficeArtSolverContainer _solvers;

        /// <summary>
        /// Passed to each shape and group container built during Read, so it must be set before
        /// Read to take effect.
        /// </summary>
        private ClientAnchorType _anchorType;

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OfficeArtDgContainer"/> class.
        /// </summary>
        public OfficeArtDgContainer()
        {
            // The anchor is a sheet anchor unless the other constructor is given another kind.
            AnChorType = ClientAnchorType.Sheet;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OfficeArtDgContainer"/> class.
        /// </summary>
        /// <param name="anchorType">Type of the anchor.</param>
        public OfficeArtDgContainer(ClientAnchorType anchorType)
        {
            AnChorType = anchorType;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the type of the anchor.
        /// </summary>
        /// <value>The type of the anchor.</value>
        public ClientAnchorType AnChorType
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
        /// Gets or sets the drawing data.
        /// </summary>
        /// <value>The drawing data.</value>
        public OfficeArtFDG drawingData
        {
            get
            {
                return _drawingData;
            }
            set
            {
                _drawingData = value;
            }
        }

        /// <summary>
        /// Gets or sets the regroup items.
        /// </summary>
        /// <value>The regroup items.</value>
        public OfficeArtFRITContainer regroupItems
        {
            get
            {
                return _regroupItems;
            }
            set
            {
                _regroupItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the group shape.
        /// </summary>
        /// <value>The group shape.</value>
        public OfficeArtSpgrContainer groupShape
        {
            get
            {
                return _groupShape;
            }
            set
            {
                _groupShape = value;
            }
        }

        /// <summary>
        /// Gets or sets the shape.
        /// </summary>
        /// <value>The shape.</value>
        public OfficeArtSpContainer shape
        {
            get
            {
                return _shape;
            }
            set
            {
                _shape = value;
            }
        }

        /// <summary>
        /// Gets or sets the deleted shape.
        /// </summary>
        /// <value>The deleted shape.</value>
        public IOfficeDrawingStructure[] deletedShapes
        {
            get
            {
                return _deletedShape;
            }
            set
            {
                _deletedShape = value;
            }
        }

        /// <summary>
        /// Gets or sets the solvers.
        /// </summary>
        /// <value>The solvers.</value>
        public OfficeArtSolverContainer solvers
        {
            get
            {
                return _solvers;
            }
            set
            {
                _solvers = value;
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
            // Write stores this as rh.recType, so the header always names a drawing container
            // whatever Read found.
            get { return OfficeArtRecordType.DrawingContainer; }
        }

        /// <summary>
        /// Reads the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Read(BinaryReader reader)
        {
            // Read does not clear the fields first, so a part missing from the stream keeps
            // whatever value the instance already held.
            rh = new OfficeArtRecordHeader();
            rh.Read(reader);

            // Each check looks only at the next record, so the parts must appear in this order; a
            // part out of order is left unread by this method.
            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.Drawing, reader))
            {
                drawingData = new OfficeArtFDG();
                drawingData.Read(reader);
            }

            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.RegroupItem, reader))
            {
                regroupItems = new OfficeArtFRITContainer();
                regroupItems.Read(reader);
            }

            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeGroupContainer, reader))
            {
                groupShape = new OfficeArtSpgrContainer(AnChorType);
                groupShape.Read(reader);
            }

            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeContainer, reader))
            {
                shape = new OfficeArtSpContainer(AnChorType);
                shape.Read(reader);
            }

            // Collects the remaining shape and group containers in any interleaving. For example,
            // after drawing data the records Spgr, Sp, Sp, Spgr, solver give groupShape the first
            // Spgr, shape the first Sp, deletedShapes [Sp, Spgr], and then solvers.
            List<IOfficeDrawingStructure> list = new List<IOfficeDrawingStructure>();
            while (true)
            {
                // The inner loop takes a run of shape containers; the outer loop continues only
                // while a group container follows, and it ends at the first record of any other
                // type.
                while (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeContainer, reader))
                {
                    OfficeArtSpContainer sp = new OfficeArtSpContainer(AnChorType);
                    sp.Read(reader);
                    // Each entry keeps its concrete type, shape or group container, behind the
                    // IOfficeDrawingStructure interface.
                    list.Add(sp);
                }

                if (!OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeGroupContainer, reader))
                    break;

                OfficeArtSpgrContainer spgr = new OfficeArtSpgrContainer(AnChorType);
                spgr.Read(reader);
                list.Add(spgr);
            }

            // With nothing collected, deletedShapes is not assigned, so a fresh instance keeps
            // null rather than an empty array.
            if (list.Count > 0)
                deletedShapes = list.ToArray();

            // Solvers are looked for only after the shape loop ends, so they are read last.
            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.SolverContainer, reader))
            {
                solvers = new OfficeArtSolverContainer();
                solvers.Read(reader);
            }
        }

        /// <summary>
        /// Runs the same parse over a byte array. Every part's Read takes the current offset and
        /// returns the offset past it, and the final offset is returned so the caller can continue
        /// after the container.
        /// </summary>
        internal int Read(byte[] buffer, int offset)
        {
            rh = new OfficeArtRecordHeader();
            offset = rh.Read(buffer, offset);

            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.Drawing, buffer, offset))
            {
                drawingData = new OfficeArtFDG();
                offset = drawingData.Read(buffer, offset);
            }

            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.RegroupItem, buffer, offset))
            {
                regroupItems = new OfficeArtFRITContainer();
                offset = regroupItems.Read(buffer, offset);
            }

            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeGroupContainer, buffer, offset))
            {
                groupShape = new OfficeArtSpgrContainer(AnChorType);
                offset = groupShape.Read(buffer, offset);
            }

            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeContainer, buffer, offset))
            {
                shape = new OfficeArtSpContainer(AnChorType);
                offset = shape.Read(buffer, offset);
            }

            List<IOfficeDrawingStructure> list = new List<IOfficeDrawingStructure>();
            while (true)
            {
                while (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeContainer, buffer, offset))
                {
                    OfficeArtSpContainer sp = new OfficeArtSpContainer(AnChorType);
                    offset = sp.Read(buffer, offset);
                    list.Add(sp);
                }

                if (!OfficeArtHelper.PeekRecordType(OfficeArtRecordType.ShapeGroupContainer, buffer, offset))
                    break;

                OfficeArtSpgrContainer spgr = new OfficeArtSpgrContainer(AnChorType);
                offset = spgr.Read(buffer, offset);
                list.Add(spgr);
            }

            if (list.Count > 0)
                deletedShapes = list.ToArray();

            if (OfficeArtHelper.PeekRecordType(OfficeArtRecordType.SolverContainer, buffer, offset))
            {
                solvers = new OfficeArtSolverContainer();
                offset = solvers.Read(buffer, offset);
            }

            // This is the offset just past the last part read, which can fall short of rh.recLen
            // when an unexpected record follows.
            return offset;
        }

        /// <summary>
        /// Writes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Write(BinaryWriter writer)
        {
            // The header is rebuilt from the current parts, so a recLen read earlier is never
            // reused; rh must already be assigned, because no constructor creates it.
            rh.recType = OfficeDrawingType;
            // recLen excludes the 8-byte header: with only drawingData (16 bytes), Size is 24 and
            // recLen is 16.
            rh.recLen = (uint)(Size - 8);
            rh.Write(writer);

            if (drawingData != null)
            {
                drawingData.Write(writer);
            }
            if (regroupItems != null)
            {
                regroupItems.Write(writer);
            }
            if (groupShape != null)
            {
                groupShape.Write(writer);
            }
            if (shape != null)
            {
                shape.Write(writer);
            }
            // Deleted shapes go after shape and before solvers, the position Read collects them
            // from.
            if (deletedShapes != null)
            {
                for (int i = 0; (i < deletedShapes.Length); i++)
                {
                    deletedShapes[i].Write(writer);
                }
            }
            if (solvers != null)
            {
                solvers.Write(writer);
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public BiffRec Type
        {
            // This is the BIFF record the container travels in, while OfficeDrawingType gives the
            // OfficeArt type written into rh.
            get
            {
                return BiffRec.MSODRAWING;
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
                // Starts at 8 for the record header and adds the Size of each present part, the
                // same parts Write emits.
                int size = 8;
                if (drawingData != null)
                {
                    size += drawingData.Size;
                }
                if (regroupItems != null)
                {
                    size += regroupItems.Size;
                }
                if (groupShape != null)
                {
                    size += groupShape.Size;
                }
                if (shape != null)
                {
                    size += shape.Size;
                }
                if (deletedShapes != null)
                {
                    // Each deleted entry adds its own Size, whether it is a shape or a group
                    // container.
                    for (int i = 0; (i < deletedShapes.Length); i++)
                    {
                        size += deletedShapes[i].Size;
                    }
                }
                if (solvers != null)
                {
                    size += solvers.Size;
                }
                return size;
            }
        }
        #endregion
    }
}
